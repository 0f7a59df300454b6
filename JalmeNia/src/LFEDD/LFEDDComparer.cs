/*
 * Compares two XML files node by node in document order and reports the first structural
 * difference. Compare opens one XmlTextReader per file and keeps both in fields, and
 * readAndCompare advances them in lockstep. Element names and attributes are checked by
 * compareElements, while CDATA differences are listed in the supplied ListBox without stopping the
 * walk. Mismatched node types, names or attributes are shown in a message box and end the
 * comparison, and the finally block closes both readers even when reading throws.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Schema;
using System.Xml;

namespace LFEDD
{
	/// <summary>
	/// Summary description for LFEDDComparer.
	/// </summary>
	public class LFEDDComparer
	{

		XmlTextReader xmlTextR_left;
		XmlTextReader xmlTextR_right;
		LFEDD lfedd_left;
		LFEDD lfedd_right;

		private ListBox lb_Messages;


		public LFEDDComparer()
		{
       	}

		/// <summary>
		/// Reads the files named by each LFEDD's FileInfo, not their in-memory documents, so
		/// changes that have not been written to disk are not compared.
		/// </summary>
		public void Compare(LFEDD lfeddLeft, LFEDD lfeddRight, ListBox listBoxMessages, FileInfo xsdFileInfo)
		{
			
			this.lfedd_left = lfeddLeft;
			this.lfedd_right = lfeddRight;
			this.lb_Messages = listBoxMessages;

			xmlTextR_left = new XmlTextReader(this.lfedd_left.FileInfo.FullName);
			// All whitespace is reported as nodes, so differing indentation or line breaks surface
			// as a node type mismatch, e.g. Whitespace on one side against Element on the other.
			xmlTextR_left.WhitespaceHandling = WhitespaceHandling.All;
			xmlTextR_right = new XmlTextReader(this.lfedd_right.FileInfo.FullName);
			xmlTextR_right.WhitespaceHandling = WhitespaceHandling.All;

			try
			{
				this.readAndCompare();
			}
			catch (Exception ex)
			{
				// Parse errors from either reader, such as malformed XML, end the comparison with
				// a message box.
				MessageBox.Show(ex.Message);
			}
			finally
			{
				this.xmlTextR_left.Close();
				this.xmlTextR_right.Close();
			}
		}

		private void readAndCompare()
		{
			bool elementsDiffer = false;


			// Stops when either reader reaches its end, so extra trailing content in the longer
			// file is not reported.
			while (!elementsDiffer && this.xmlTextR_left.Read() && this.xmlTextR_right.Read())
			{
				if (xmlTextR_left.NodeType != this.xmlTextR_right.NodeType)
				{
					MessageBox.Show ("Matching nodes failed: different node types detected" + "\n\n"
						+ this.lfedd_left.FileInfo.FullName + " - line " + this.xmlTextR_left.LineNumber.ToString() + " : " + this.xmlTextR_left.LocalName + " (" + this.xmlTextR_left.NodeType.ToString() + ")" + "\n\n"
						+ this.lfedd_right.FileInfo.FullName + " - line " + this.xmlTextR_right.LineNumber.ToString() + " : " + this.xmlTextR_right.LocalName + " (" + this.xmlTextR_right.NodeType.ToString() + ")" );
					break;
				}
				else
				{
					// Nodes of other types, such as text, whitespace and end tags, are compared
					// only by type.
					switch (xmlTextR_left.NodeType)
					{
						case XmlNodeType.Element:
							elementsDiffer = compareElements();
							break;
						case XmlNodeType.CDATA:
							compareCDATA();
							break;
					}
					
				}
			}				
		}



		/// <summary>
		/// Returns true when the elements differ, after showing why. Attributes are compared by
		/// position, so the same attributes in a different order count as different.
		/// </summary>
		private bool compareElements()
		{
			bool result = false;

			string elementName_left = this.xmlTextR_left.LocalName;
			string elementName_right = this.xmlTextR_right.LocalName;
			if ( elementName_left != elementName_right)
			{
				MessageBox.Show ("Matching nodes failed: different element names " + "\n\n"
					+ this.lfedd_left.FileInfo.FullName + " - line " + this.xmlTextR_left.LineNumber.ToString() + " : " + elementName_left + " (" + this.xmlTextR_left.NodeType.ToString() + ")" + "\n\n"
					+ this.lfedd_right.FileInfo.FullName + " - line " + this.xmlTextR_right.LineNumber.ToString() + " : " + elementName_right + " (" + this.xmlTextR_right.NodeType.ToString() + ")" );
				return true;
			}

			if (this.xmlTextR_left.AttributeCount != this.xmlTextR_right.AttributeCount)
			{
				MessageBox.Show ("Matching nodes failed: different attribute count " + "\n\n"
					+ this.lfedd_left.FileInfo.FullName + " - line " + this.xmlTextR_left.LineNumber.ToString() + " : " + this.xmlTextR_left.AttributeCount.ToString() + " attributes in " + elementName_left + "\n\n"
					+ this.lfedd_right.FileInfo.FullName + " - line " + this.xmlTextR_right.LineNumber.ToString() + " : " + this.xmlTextR_right.AttributeCount.ToString() + " attributes in " + elementName_right );
				return true;
			}

			else
			{
				bool firstRun = true;
				// Moves both readers onto attributes in step, first with MoveToFirstAttribute and
				// then with MoveToNextAttribute, and compares name and value after each move.
				for (bool nextElement_left = true, nextElement_right = true ; nextElement_left && nextElement_right ; )
				{
					if (firstRun)
					{
						nextElement_left = this.xmlTextR_left.MoveToFirstAttribute();
						nextElement_right = this.xmlTextR_right.MoveToFirstAttribute();
					}
					else
					{
						nextElement_left = this.xmlTextR_left.MoveToNextAttribute();
						nextElement_right = this.xmlTextR_right.MoveToNextAttribute();
					}
					firstRun = false;

					if (this.xmlTextR_left.LocalName != this.xmlTextR_right.LocalName)
					{
						MessageBox.Show ("Matching attributes failed: different attribute names " + "\n\n"
							+ this.lfedd_left.FileInfo.FullName + " - line " + this.xmlTextR_left.LineNumber.ToString() + " : " + this.xmlTextR_left.LocalName + "\n\n"
							+ this.lfedd_right.FileInfo.FullName + " - line " + this.xmlTextR_right.LineNumber.ToString() + " : " + this.xmlTextR_right.LocalName );
						result = true;
						break;
					}
					if (this.xmlTextR_left.Value != this.xmlTextR_right.Value)
					{
						MessageBox.Show ("Matching attributes failed: different attribute values " + "\n\n"
							+ this.lfedd_left.FileInfo.FullName + " - line " + this.xmlTextR_left.LineNumber.ToString() + " : " + this.xmlTextR_left.LocalName + " = " + this.xmlTextR_left.Value + "\n\n"
							+ this.lfedd_right.FileInfo.FullName + " - line " + this.xmlTextR_right.LineNumber.ToString() + " : " + this.xmlTextR_right.LocalName + " = " + this.xmlTextR_right.Value );
						result = true;
						break;
					}
					if (nextElement_left != nextElement_right)
					{
						MessageBox.Show ("Matching attributes failed: error while iterating attributes " + "\n\n"
							+ this.lfedd_left.FileInfo.FullName + " - line " + this.xmlTextR_left.LineNumber.ToString() + " : " + elementName_left + "\n\n"
							+ this.lfedd_right.FileInfo.FullName + " - line " + this.xmlTextR_right.LineNumber.ToString() + " : " + elementName_right + " (" + this.xmlTextR_right.NodeType.ToString() + ")" );
						break;
					}					
					
				}
				return result;
			}			
		}


		/// <summary>
		/// Adds a line such as "(12,5): a != (12,5): b" giving the line and column of each side. It
		/// then selects that line so the list shows the newest entry, and refreshes so it is drawn
		/// while the walk continues.
		/// </summary>
		private void compareCDATA()
		{
			if (this.xmlTextR_left.Value != this.xmlTextR_right.Value)
			{
				this.lb_Messages.Items.Add("(" + this.xmlTextR_left.LineNumber.ToString() + "," + this.xmlTextR_left.LinePosition.ToString() + "): " +
					this.xmlTextR_left.Value + " != (" + this.xmlTextR_right.LineNumber.ToString() + "," + this.xmlTextR_right.LinePosition.ToString() + "): " + this.xmlTextR_right.Value);
				this.lb_Messages.SelectedIndex = this.lb_Messages.Items.Count - 1;
				this.lb_Messages.Refresh();
			}
		}
	}
}
