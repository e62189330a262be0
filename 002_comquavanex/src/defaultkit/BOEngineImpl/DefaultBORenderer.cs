/*
 * Provides a base renderer that reads attribute values from one attached business object and
 * builds small JavaScript snippets, as strings, for HTML forms. setBOObject must be called before
 * getAttributeValue, which otherwise throws. The representation methods return fixed values. Each
 * script builder returns a fresh string and keeps no state. A page combines the snippets, so a
 * function name passed to one builder has to match the name another snippet calls.
 */
using System;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BORenderer;")]
	public class DefaultBORenderer : com.quavanex.BOInterfaces.BODataInterfaces.type.BORenderer
	{
		/// <summary>
		/// Stays null until setBOObject is called, and getAttributeValue checks it on every call.
		/// </summary>
		private com.quavanex.BOInterfaces.BODataInterfaces.BOObject bo_object;
		public DefaultBORenderer()
		{
			bo_object = null;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setBOObject(com.quavanex.BOInterfaces.BODataInterfaces.BOObject _object)
		{
			bo_object = _object;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual System.Object getAttributeValue(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid)
		{
			// A renderer used before setBOObject fails here with a BOException that names the
			// cause, instead of a null dereference further on.
			if (bo_object == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("BO object is null");
			return bo_object.getAttributeValue(uuid);
		}
		public virtual int getType()
		{
			return - 1;
		}
		
		public virtual System.String getRepresentation()
		{
			return "";
		}
		public virtual System.String getXSLRenderer()
		{
			return "";
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.String functionGotoURL()
		{
			// Produces a one-argument page function that navigates by assigning the URL to
			// document.location.href.
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append("function gotoURL(newUrl) {\n");
			buffer.append("document.location.href=newUrl;\n");
			buffer.append("}\n");
			return buffer.ToString();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.String functionSubmitToGoto(System.String formName, System.String _name)
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			// The generated submitToGoto sets the form's action and its _processUID field, then
			// calls the function named by _name. That function must also be on the page, for
			// example one built by getNextButtonScript with the same name and form.
			buffer.append("function submitToGoto(newUrl, processID) {\n");
			buffer.append("document." + formName + ".action=newUrl;\n");
			buffer.append("document." + formName + "._processUID.value=processID;\n");
			buffer.append(_name + "();\n");
			buffer.append("}\n");
			return buffer.ToString();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.String getNextButtonScript(System.String _name, System.String formName, System.String[] functions)
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append("function " + _name + "() {\n");
			if (functions != null)
			{
				// Each entry is written verbatim as a statement, so {"check()", "save()"} gives
				// "check();" and "save();" before the submit. A null array gives a function that
				// only submits.
				for (int i = 0; i < functions.Length; i++)
					buffer.append(functions[i] + ";\n");
			}
			buffer.append("document." + formName + ".submit();\n");
			buffer.append("}\n");
			return buffer.ToString();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.String getSelectedItemsScript(System.String _name, System.String formName, System.String formelement)
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append("function " + _name + "() {\n");
			// The generated function writes into formelement a bracketed, comma-separated list of
			// the values of every checked checkbox, in element order. Checked values 3 and 7 give
			// "[3,7]", and no checked boxes give "[]".
			buffer.append("var nb=document." + formName + ".elements.length;\n");
			buffer.append("document." + formName + "." + formelement + ".value=" + '\"' + "[" + '\"' + ";\n");
			buffer.append("var first=true;\n");
			buffer.append("for(var i=0;i<nb;i++){\n");
			buffer.append("var e=document." + formName + ".elements[i];\n");
			buffer.append("if(e.checked && e.type== 'checkbox') {\n");
			// The first flag keeps a comma from being written before the first value.
			buffer.append("if(!first)\n");
			buffer.append("document." + formName + "." + formelement + ".value+=" + '\"' + "," + '\"' + ";\n");
			buffer.append("document." + formName + "." + formelement + ".value+=e.value;\n");
			buffer.append("first=false;\n");
			buffer.append("}\n");
			buffer.append("}\n");
			buffer.append("document." + formName + "." + formelement + ".value+=" + '\"' + "]" + '\"' + ";\n");
			buffer.append("}\n");
			return buffer.ToString();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.String getCloseBasketScript(System.String _name, System.String formName)
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append("function " + _name + "() {\n");
			// Clears the selection by writing "[]" to a field whose name is fixed as
			// selectedItems, then submits the form.
			buffer.append("document." + formName + ".selectedItems.value=" + '\"' + "[]" + '\"' + ";\n");
			buffer.append("document." + formName + ".submit();\n");
			buffer.append("}\n");
			return buffer.ToString();
		}
		public virtual bool isRepTypeSupported(System.String type)
		{
			return false;
		}
		public virtual System.Object getRepresentation(System.String type, System.Object frame)
		{
			return frame;
		}
	}
}
