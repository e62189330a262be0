using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.attributes;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNUIQuery.criteria
{
    public partial class PPRAttributesCriteriaView
    {
        /// <summary>
        /// The value the user gave in the attribute's editor: a combo box's choice as its internal value
        /// (the blank choice gives null), a text field's trimmed text (none gives null), a date editor's date;
        /// null without an editor.
        /// </summary>
        private System.Object getEditedAttributeValue(CATDialog editor, PPRAttributesDefinitionIF attributesDefinition, int numAttribute)
        {
            if (editor is CATComboBox)
            {
                System.String selection = ((CATComboBox)editor).getSelection();
                if (selection == null || selection.Length == 0)
                    return null;
                System.String internalValue = PPRAttributes.getAttributeInternalValue(editor.getSession(), attributesDefinition, numAttribute, selection);
                return internalValue != null ? internalValue : selection;
            }
            if (editor is CATTextField)
                return getTextFieldValue((CATTextField)editor);
            if (editor is CATDateEditor)
                return ((CATDateEditor)editor).getDate();
            return null;
        }
    }
}
