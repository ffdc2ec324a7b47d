/*
 * List box entry whose ToString returns its stored text; SubControl is an empty base type with no
 * members.
 */
namespace melretix.Application.InterfaceBuilder {
    public class SubControl { }

    public class ListBoxItem : SubControl {
        public string Text;
        
        #region Constructors

        public ListBoxItem(string text) {
            Text = text;
        }
        
        #endregion

        public override string ToString() {
            return Text;
        }
    }
}
