/*
 * Declares a public class with no base type; its only member is an empty parameterless
 * constructor.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Rebar
{
    public class BandDesigner
    {
        public BandDesigner() { }
    }
}
