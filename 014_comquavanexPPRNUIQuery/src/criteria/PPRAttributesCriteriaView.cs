/*
 * Builds editor widgets for a set of query attributes inside a CATFrame and reads the edited
 * values back. Either renderInFrame overload clears _attr2dlg and refills it with one editor per
 * rendered attribute, keyed by internal name. renderAttributeEditor picks the widget kind and
 * preloads any current value. getEditedAttributeValues and getEditedAttributeValue later find
 * editors by the same internal names, so a render must come first and only the latest render's
 * editors are found. Before any render, _attr2dlg is null and the readers return an empty table or
 * null.
 */
using exception = System.Exception;

using java.lang;

using java.util;

using java.text;

using com.quavanex.PPRNBbase.interfaces;

using com.quavanex.PPRNBbase.interfaces.implementation;

using com.quavanex.PPRNBregistry.admin;

using com.quavanex.catjdialog;

using com.quavanex.catjsystem;

using com.quavanex.PPRNBJdialog.utils;

using com.quavanex.PPRNBbase.utils;

using com.quavanex.PPRNBbase.attributes;

namespace com.quavanex.PPRNUIQuery.criteria
{
    public partial class PPRAttributesCriteriaView
    {
        /// <summary>
        /// Maps internal attribute name to the editor CATDialog made for it. It is null until the
        /// first render, then cleared and refilled by every render. A duplicate internal name
        /// overwrites the earlier entry, so only the last editor for that name is read back.
        /// </summary>
        private Hashtable _attr2dlg;

        public PPRAttributesCriteriaView()
        {
            // Stays null until a renderInFrame call; both readers check for this before any
            // lookup.
            _attr2dlg = null;
        }

        /// <summary>
        /// Null-safe lookup: a null table or a null name yields null, which renderAttributeEditor
        /// treats as no starting value.
        /// </summary>
        private System.Object getAttributeValue(Hashtable attr2value, System.String attributeName)
        {
            System.Object ret = null;

            if (attr2value != null && attributeName != null)
                ret = attr2value.get(attributeName);

            return ret;
        }

        /// <summary>
        /// Lays out a label and an editor for every attribute whose name and internal name are
        /// non-null, two attributes per grid row. attr2value supplies starting values keyed by
        /// internal name. Editors built here are not mandatory.
        /// </summary>
        public virtual void renderInFrame(CATFrame iFrame, PPRAttributesDefinitionIF attributesDefinition, Hashtable attr2value)
        {
            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("PPRAttributesCriteriaView.renderInFrame");

            // Reuses the map but drops editors from any earlier render, so stale widgets are not
            // read back.
            if (_attr2dlg == null)
                _attr2dlg = new Hashtable();
            else
                _attr2dlg.clear();

            // A null definition counts as zero attributes, so nothing is laid out.
            int attributesCount = (attributesDefinition != null) ? attributesDefinition.getAttributesCount() : 0;

            if (attributesCount > 0)
            {
                // colIndex alternates between 0 and 1, and rowIndex counts only rendered
                // attributes. Skipped attributes advance neither, so they leave no gap in the
                // layout.
                int colIndex = 0;
                int rowIndex = 0;

                var catmsgcat = iFrame.getSession().getMessageCatalog();
                // The catalog text is a MessageFormat pattern with the label in slot {0}. Without
                // a catalog entry the pattern is "{0} :", so a label Owner becomes "Owner :".
                var lblTitle = (catmsgcat != null) ? catmsgcat.get("PPRAttributesCriteriaView", "AttrTitle") : null;
                if (lblTitle == null)
                    lblTitle = "{0} :";

                for (int attrIndex = 0; attrIndex < attributesCount; attrIndex++)
                {
                    PPRNLSStringIF NLSName = attributesDefinition.getAttributeName(attrIndex);

                    if (PPRRestoreCriteria._trace.isTracing(2))
                        PPRRestoreCriteria._trace.traceText(" Attribute Name:" + NLSName);

                    if (NLSName != null)
                    {
                        var internalName = NLSName.getInternalName();

                        if (internalName != null)
                        {
                            var defLabel = NLSName.getNLSName(iFrame.getSession());
                            // Falls back to the internal name when there is no localized name for
                            // this session.
                            if (defLabel == null)
                                defLabel = internalName;

                            CATLabel lblw = new CATLabel(iFrame, "Label" + Integer.toString(attrIndex), 3);

                            // Worked layout: rendered attributes at rowIndex 0, 1, 2 get zeRow 0,
                            // 0, 1 and colIndex 0, 1, 0. GC therefore gets 1 and 2 for the first
                            // label and editor, and 3 and 4 for the second, both with second
                            // argument 1. The third starts again at 1 and 2 with second argument
                            // 2.
                            int zeRow = rowIndex / 2;

                            iFrame.setConstraints(lblw, new GC((colIndex * 2) + 1, zeRow + 1, 1, 1, 2, 0));

                            lblw.setTitle(MessageFormat.format(lblTitle, new object[] { defLabel }));

                            // attrIndex, the attribute's own number, as the label and
                            // getEditedAttributeValues use.
                            CATDialog attrDlg = this.renderAttributeEditor(iFrame, attributesDefinition, attrIndex, getAttributeValue(attr2value, internalName), false);
                            // Only a non-null editor is registered and placed; the label has
                            // already been placed either way.
                            if (attrDlg != null) 
                            {
                                _attr2dlg.put(internalName, attrDlg);
                                iFrame.setConstraints(attrDlg, new GC((colIndex * 2) + 2, zeRow + 1, 1, 1, 1, 1));
                            }

                            rowIndex++;
                            
                            // Switches between the left pair (1, 2) and the right pair (3, 4) of
                            // first values passed to GC.
                            colIndex = (colIndex + 1) % 2;
                        }
                    }
                }

                // Marks 2 and 4, the values used for editors, as resizable; the label values 1 and
                // 3 are left as they are.
                iFrame.setColumnResizable(2, 1);
                iFrame.setColumnResizable(4, 1);
            }

            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("PPRAttributesCriteriaView.renderInFrame done !");
        }

        /// <summary>
        /// Chooses the widget for one attribute in this order: authorized values, then help values,
        /// then the attribute type. The new widget is named Field plus numAttribute and shows
        /// attrValue when one is given. isMandatory only changes the text formats for types 1, 0,
        /// 11 and unknown types.
        /// </summary>
        private CATDialog renderAttributeEditor(CATFrame iFrame, PPRAttributesDefinitionIF attributesDefinition, int numAttribute, System.Object attrValue, bool isMandatory)
        {
            CATDialog aRet = null;

            System.String internalName = attributesDefinition.getAttributeInternalName(numAttribute);
            int attrType = attributesDefinition.getAttributeType(numAttribute);
            System.String fieldName = "Field" + Integer.toString(numAttribute);

            PPRNLSStringArrayIF autorizedValues = attributesDefinition.getAttributeAuthorizedValues(numAttribute);
            PPRNLSStringArrayIF helpValues = attributesDefinition.getAttributeHelpValues(numAttribute);

            if (PPRRestoreCriteria._trace.isTracing(1))
            {
                PPRRestoreCriteria._trace.traceText(" Attribute Type:" + attrType);
                PPRRestoreCriteria._trace.traceText(" Attribute Value:" + attrValue);
            }

            // Authorized values take precedence over help values. Both become combo boxes set
            // editable and filled with the session's localized strings.
            if (autorizedValues != null) // attribute list of values
            {
                var field = new CATComboBox(iFrame, fieldName);
                aRet = field;

                field.setEditable(true);
                PPRComboBoxUtils.fillComboBox(field, PPRNLSStringServices.convertToString(iFrame.getSession(), autorizedValues, false));
                // The extra empty item is selected by default and stands for no value, so an
                // attribute without attrValue shows blank.
                field.addItem("");
                PPRComboBoxUtils.selectInComboBox(field, "");

                if (attrValue != null)
                {
                    attrValue = attrValue.ToString();

                    // The combo shows localized names, so the stored value is mapped to its NLS
                    // form before it is selected. If no mapping is found, the raw string is
                    // selected.
                    var nlsValue = PPRAttributes.getAttributeNlsValue(iFrame.getSession(), attributesDefinition, numAttribute, (System.String)attrValue);
                    if (nlsValue != null)
                        attrValue = nlsValue;

                    PPRComboBoxUtils.selectInComboBox(field, (System.String)attrValue);
                }
            }
            else if (helpValues != null) // attribute help values
            {
                var field = new CATComboBox(iFrame, fieldName);
                aRet = field;

                field.setEditable(true);
                PPRComboBoxUtils.fillComboBox(field, PPRNLSStringServices.convertToString(iFrame.getSession(), helpValues, false));
                field.addItem("");
                PPRComboBoxUtils.selectInComboBox(field, "");

                if (attrValue != null)
                {
                    attrValue = attrValue.ToString();

                    var nlsValue = PPRAttributes.getAttributeNlsValue(iFrame.getSession(), attributesDefinition, numAttribute, (System.String)attrValue);
                    if (nlsValue != null)
                        attrValue = nlsValue;

                    PPRComboBoxUtils.selectInComboBox(field, (System.String)attrValue);
                } 
            }
            else
            {
                // With no value lists, the type code from getAttributeType decides the widget;
                // codes not listed fall to default.
                switch (attrType)
                {
                    case 10:
                        {
                            CATDateEditor field = new CATDateEditor(iFrame, fieldName);
                            aRet = field;

                            if (attrValue != null)
                            {
                                // If toCATDate returns null for this value, the date editor is
                                // left empty.
                                CATDate cadTime = PPRInfoFormatPrefs.toCATDate(iFrame.getSession(), attrValue);

                                if (cadTime != null)
                                    field.setDate(cadTime);

                            }
                        }
                        break;
                    case 1:
                        {
                            CATTextField field = new CATTextField(iFrame, fieldName);
                            // Digits only. The mandatory pattern needs at least one digit, while
                            // the optional one also accepts empty text: "42" passes both, ""
                            // passes only the optional one, and "4a" passes neither.
                            if (isMandatory)
                                field.setExpectedFormat(@"^(\d)+$");
                            else
                                field.setExpectedFormat(@"^(\d)*$");
                            aRet = field;

                            if (attrValue != null)
                                field.setText(attrValue.ToString());
                        }
                        break;
                    case 3:
                        {
                            var zeField = new CATComboBox(iFrame, fieldName);
                            aRet = zeField;

                            // Booleans use the fixed internal values "true" and "false", with
                            // labels formatted for the session by PPRInfoFormatPrefs.
                            PPRNLSString[] attributeAuthorizedValues = { new PPRNLSString("true", PPRInfoFormatPrefs.getBooleanFormatNls(true, iFrame.getSession())),
																		 new PPRNLSString("false", PPRInfoFormatPrefs.getBooleanFormatNls(false, iFrame.getSession())) };

                            PPRComboBoxUtils.fillComboBox(zeField, attributeAuthorizedValues);
                            zeField.addItem("");
                            PPRComboBoxUtils.selectInComboBox(zeField, "");

                            if (attrValue != null)
                            {
                                // Unlike the list cases, the value is selected by its plain
                                // string, without going through getAttributeNlsValue.
                                attrValue = attrValue.ToString();
                                PPRComboBoxUtils.selectInComboBox(zeField, (System.String)attrValue);
                            }
                        }
                        break;
                    case 0:
                    case 11:
                        {
                            CATTextField field = new CATTextField(iFrame, fieldName);

                            // Optional text fields get no expected format at all; the "." pattern
                            // is set only for mandatory ones.
                            if (isMandatory)
                                field.setExpectedFormat(@".");

                            aRet = field;

                            if (attrValue != null)
                                field.setText(attrValue.ToString());
                        }
                        break;
                    default:
                        {
                            // An unknown type is reported to the trace and to stderr but still
                            // gets a plain text field, so rendering carries on.
                            if (PPRRestoreCriteria._trace.isTracing(1))
                                PPRRestoreCriteria._trace.traceText("renderAttributeEditor unknown attributeType " + attrType);
                            System.Console.Error.WriteLine("renderAttributeEditor unknown attributeType " + attrType);

                            CATTextField field = new CATTextField(iFrame, fieldName);

                            if (isMandatory)
                                field.setExpectedFormat(@".");

                            aRet = field;

                            if (attrValue != null)
                                field.setText(attrValue.ToString());
                        }
                        break;
                }
            }

            return aRet;
		}
        
		/// <summary>
		/// Renders a single mandatory editor for attribute numAttribute, with no label, placed with
		/// GC(0, 0, 1, 1, 5, 1). A numAttribute of -1 or a null definition renders nothing, but
		/// editors from any earlier render are still cleared.
		/// </summary>
		public virtual void renderInFrame(CATFrame iFrame, PPRAttributesDefinitionIF attributesDefinition, int numAttribute, System.String value)
        {
            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("PPRAttributesCriteriaView.renderInFrame");

            if (_attr2dlg == null)
                _attr2dlg = new Hashtable();
            else
                _attr2dlg.clear();

            if (attributesDefinition != null && numAttribute != -1)
            {
                // The key here comes from getAttributeInternalName, while the readers key by
                // getAttributeName().getInternalName(). A lookup only succeeds where both give the
                // same string.
                System.String internalName = attributesDefinition.getAttributeInternalName(numAttribute);

                if (PPRRestoreCriteria._trace.isTracing(1))
                    PPRRestoreCriteria._trace.traceText(" Attribute Id:" + internalName);

                if (internalName != null)
                {
                    CATDialog attrDlg = this.renderAttributeEditor(iFrame, attributesDefinition, numAttribute, value, true);
                    if (attrDlg != null)
                    {
                        _attr2dlg.put(internalName, attrDlg);
                        iFrame.setConstraints(attrDlg, new GC(0, 0, 1, 1, 5, 1));
                    }
                }
            }
        }

        /// <summary>
        /// Trims the text and turns blank text into null: "  ab " gives "ab" and "   " gives null.
        /// A null text stays null.
        /// </summary>
        private static System.String getTextFieldValue(CATTextField tf)
        {
            var ret = tf.getText();
            if (ret != null)
            {
                ret = ret.Trim();
                if (ret.Length == 0)
                    ret = null;
            }
            return ret;
        }

        /// <returns> An attribute name to attribute value Hashtable </returns>

        public virtual Hashtable getEditedAttributeValues(CATFrame iFrame, PPRAttributesDefinitionIF attributesDefinition)
        {
            // Walks the definition by index, finds each attribute's editor by internal name and
            // keeps only non-null values, so empty editors are absent from the result. Without a
            // prior render it returns an empty table. The definition passed should be the one that
            // was rendered, because editors are only read for attributes it lists.
            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("PPRAttributesCriteriaView.getEditedAttributeValues");

            Hashtable ret = new Hashtable();

            if (_attr2dlg != null)
            {
                int attributesCount = (attributesDefinition != null) ? attributesDefinition.getAttributesCount() : 0;

                CATDialog currentEditor = null;
                PPRNLSStringIF NLSName = null;
                System.String internalName = null;
                System.Object editedAttrValue = null;

                for (int attrIndex = 0; attrIndex < attributesCount; attrIndex++)
                {
                    NLSName = attributesDefinition.getAttributeName(attrIndex);

                    if (PPRRestoreCriteria._trace.isTracing(1))
                        PPRRestoreCriteria._trace.traceText(" Attribute Name:" + NLSName);

                    if (NLSName != null)
                    {
                        internalName = NLSName.getInternalName();

                        if (internalName != null)
                        {
                            // A name with no rendered editor gets null from the Hashtable, and
                            // that null is passed on as currentEditor.
                            currentEditor = (CATDialog)_attr2dlg.get(internalName);
                            editedAttrValue = getEditedAttributeValue(currentEditor, attributesDefinition, attrIndex);

                            if (editedAttrValue != null)
                                ret.put(internalName, editedAttrValue);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads one attribute's edited value by index. A numAttribute of -1, a null definition or
        /// no prior render gives null. iFrame plays no part in the lookup.
        /// </summary>
        public virtual System.Object getEditedAttributeValue(CATFrame iFrame, PPRAttributesDefinitionIF attributesDefinition, int numAttribute)
        {
            System.Object ret = null;

            if (PPRRestoreCriteria._trace.isTracing(1))
                PPRRestoreCriteria._trace.traceText("PPRAttributesCriteriaView.getEditedAttributeValue");

            if (_attr2dlg != null && attributesDefinition != null && numAttribute != -1)
            {
                PPRNLSStringIF NLSName = attributesDefinition.getAttributeName(numAttribute);
                if (NLSName != null)
                {
                    var internalName = NLSName.getInternalName();
                    if (internalName != null)
                    {
                        CATDialog currentEditor = (CATDialog)_attr2dlg.get(internalName);
                        ret = this.getEditedAttributeValue(currentEditor, attributesDefinition, numAttribute);
                    }
                }
            }

            return ret;
        }
    }
}
