#region using

using melretix;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using melretix.Threading;
using melretix.Windows.Forms;
using talmeZa.Data;

#endregion using

namespace talmeZa.Analysis.Indicators
{
    public partial class MissingIndicator
    {
    }
}
