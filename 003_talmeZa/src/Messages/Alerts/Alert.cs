/*
 * Alert message raised for an analysis technique. It records the technique's name, category and
 * hash code, and stores the object returned by AlertProperties.Clone rather than the instance
 * passed in. The hash code serves as its MessageTag with RemoveMessagesWithDuplicateMessageTag set
 * to true, so all alerts of one technique share a tag. Its Priority is 1, against 0 for
 * TradeAlert.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing.Design;

using melretix;
using melretix.Drawing;
using melretix.Serialization;

using talmeZa.Analysis;
using talmeZa.Data;

#endregion

namespace talmeZa.Messages.Alerts
{
    public class Alert : Message
    {
        private int _analysis_technique_hash_code;


        public string AnalysisTechniqueName;
        public string AnalysisTechniqueCategory;

        public Alert(AnalysisTechnique analysisTechnique, string name, AlertProperties alertProperties)
            : base(name)
        {
            _analysis_technique_hash_code = analysisTechnique.GetHashCode();
            AnalysisTechniqueName = analysisTechnique.Name;
            AnalysisTechniqueCategory = analysisTechnique.Category;

            AlertProperties = alertProperties.Clone() as AlertProperties;
        }

        /// <summary>
        /// Calls the base constructor without a name; TradeAlert uses this constructor and fills in
        /// Text itself.
        /// </summary>
        protected Alert(AnalysisTechnique analysisTechnique, AlertProperties alertProperties)
        {
            _analysis_technique_hash_code = analysisTechnique.GetHashCode();
            AnalysisTechniqueName = analysisTechnique.Name;
            AnalysisTechniqueCategory = analysisTechnique.Category;

            AlertProperties = alertProperties.Clone() as AlertProperties;
        }

        public override string CategoryName
        {
            get { return "Alert"; }
        }

        public override int Priority
        {
            get { return 1; }
        }

        public override int? MessageTag
        {
            get { return _analysis_technique_hash_code; }
        }

        public override bool RemoveMessagesWithDuplicateMessageTag
        {
            get { return true; }
        }
    }
}
