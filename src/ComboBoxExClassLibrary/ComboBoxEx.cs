/*
 * Combo box that keeps a most-recent-first history of strings, at most MaxItems long (clamped to
 * 0–16), and persists it as XML. AddString moves a string to the top, removes duplicates and trims
 * the oldest entries past the limit. m_fChanged records edits so Save writes only when something
 * changed. Load and Save mirror each other: Save writes items oldest first and Load re-adds each
 * at the top, restoring the order.
 */
namespace ComboBoxExClassLibrary
{
	#region Using Directives

	using System;
	using System.Windows.Forms;
	using System.Xml;

	using UserExceptionClassLibrary;

	#endregion

	/// <summary>
	/// 拡張コンボボックスクラス
	/// </summary>
	public class ComboBoxEx : ComboBox
	{
		#region Private Variables
		
		private int m_nMaxItems;
		private bool m_fChanged;

		#endregion

		#region Public Constructors
		
		public ComboBoxEx()
		{
			this.m_nMaxItems = 16;
			this.m_fChanged = false;
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Returns 1 on success and -1 on any exception, such as a missing file, malformed XML or a
		/// non-integer MaxItems; items are cleared first, so a failed load keeps only the entries
		/// read before the error. Each element's first attribute is taken whatever its name.
		/// </summary>
		public int Load(string strFindHistoryFileName)
		{
			int nHResult = 1;
			XmlTextReader reader = null;

			try
			{
				this.Items.Clear();
				int nMaxItems = this.m_nMaxItems;
				reader = new XmlTextReader(strFindHistoryFileName);

				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.LocalName)
						{
							case "MaxItems":
								reader.MoveToAttribute(0);
								// Held in a local until all strings are read, so strings are
								// trimmed by the current limit while loading and the stored limit
								// is applied afterwards.
								nMaxItems = Int32.Parse(reader.Value);
								break;

							case "String":
								reader.MoveToAttribute(0);
								this.AddString(reader.Value);
								break;
						}
					}
				}

				this.MaxItems = nMaxItems;
				// The MaxItems setter marks the list changed, so the flag is reset here to leave a
				// fresh load unchanged.
				this.m_fChanged = false;
			}
			catch (Exception)
			{
				nHResult = -1;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
					reader = null;
				}
			}

			return nHResult;
		}

		/// <summary>
		/// Returns 1 when written, the UserException code when nothing changed so no file is
		/// touched, and -1 on any other failure; the file is UTF-16 with 4-space indentation.
		/// </summary>
		public int Save(string strFindHistoryFileName)
		{
			int nHResult = 1;
			XmlTextWriter writer = null;

			try
			{
				if (this.m_fChanged == false)
					throw new UserException(0);

				writer = new XmlTextWriter(strFindHistoryFileName, System.Text.Encoding.Unicode);
				writer.Formatting = Formatting.Indented;
				writer.Indentation = 4;
				writer.WriteStartDocument(true);

				writer.WriteStartElement("FindHistoryInfo"); //start:FindHistoryInfo
				{
					writer.WriteStartElement("MaxItems"); //start:MaxItems
					{
						writer.WriteAttributeString("Value", this.m_nMaxItems.ToString());
					}
					writer.WriteEndElement(); //end:MaxItems

					writer.WriteStartElement("Words"); //start:Words
					{
						// Writes from the last item to the first so Load, which inserts each
						// string at index 0, rebuilds the original order, e.g. [c,b,a] is written
						// a,b,c and read back as [c,b,a].
						for (int nCount = this.Items.Count - 1; nCount >= 0; nCount--)
						{
							writer.WriteStartElement("String");
							writer.WriteAttributeString("Value", this.Items[nCount].ToString());
							writer.WriteEndElement();					
						}
					}
					writer.WriteEndElement(); //end:Words
				}
				writer.WriteEndElement(); //end:FindHistoryInfo

				writer.WriteEndDocument();
				this.m_fChanged = false;
			}
			catch (UserException userException)
			{
				nHResult = userException.Code;
			}
			catch (Exception)
			{
				nHResult = -1;
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
					writer = null;
				}
			}

			return nHResult;
		}

		/// <summary>
		/// Removes every exact match, not just the first, and marks the list changed only if
		/// something was removed.
		/// </summary>
		public void RemoveString(string strTarget)
		{
			int nIndex;

			while ((nIndex = this.Find(strTarget)) >= 0)
			{
				this.Items.RemoveAt(nIndex);
				this.m_fChanged = true;
			}
		}

		/// <summary>
		/// Drops entries from the end, the oldest ones, until the count fits m_nMaxItems.
		/// </summary>
		public void UpdateItems()
		{
			while (this.Items.Count > this.m_nMaxItems)
			{
				this.Items.RemoveAt(this.Items.Count - 1);
				this.m_fChanged = true;
			}
		}

		/// <summary>
		/// Exact, case-sensitive match on each item's ToString; returns -1 when nothing matches or
		/// when the comparison throws.
		/// </summary>
		public int Find(string strTarget)
		{
			int nIndex = -1;

			try
			{
				for (nIndex = 0; nIndex < this.Items.Count; nIndex++)
				{
					if (this.Items[nIndex].ToString().Equals(strTarget))
						return nIndex;
				}

				throw new UserException(-1);
			}
			catch (Exception)
			{
				nIndex = -1;
			}

			return nIndex;
		}

		/// <summary>
		/// Does nothing when the string is already at index 0, so the changed flag stays as is.
		/// Otherwise every copy is removed and a non-empty string is inserted on top and shown,
		/// e.g. [b,a,c] plus "a" gives [a,b,c]. A null string throws on Length and is silently
		/// ignored.
		/// </summary>
		public void AddString(string strTarget)
		{
			try
			{
				if (this.Find(strTarget) == 0)
				{
					throw new UserException(0);
				}

				this.RemoveString(strTarget);

				if (strTarget.Length > 0)
				{
					this.Items.Insert(0, strTarget);
					this.Text = strTarget;
					this.m_fChanged = true;
				}

				this.UpdateItems();
			}
			catch (Exception)
			{
			}
		}

		public void AddString()
		{
			this.AddString(this.Text);
		}

		#endregion

		#region Public Properties

		public int MaxItems
		{
			get
			{
				return this.m_nMaxItems;
			}
			set
			{
				// Clamps to 0–16, e.g. 20 becomes 16 and -3 becomes 0, then trims the oldest
				// items; the list is marked changed even if the value is unchanged.
				this.m_nMaxItems = ((value > 16) ? 16 : ((value < 0) ? 0 : value));

				while (this.Items.Count > this.m_nMaxItems)
				{
					this.Items.RemoveAt(this.Items.Count - 1);
				}

				this.m_fChanged = true;
			}
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			// Empty, multi-line and null values are silently ignored, leaving the displayed text
			// as it was.
			set
			{
				try
				{
					if (value.Length == 0)
						throw new UserException(-1);

					if (value.Contains("\n"))	
						throw new UserException(-2);

					base.Text = value;
				}
				catch
				{
				}
			}
		}

		public bool Changed
		{
			get
			{
				return this.m_fChanged;
			}
			set
			{
				this.m_fChanged = value;
			}
		}

		#endregion
	}
}
