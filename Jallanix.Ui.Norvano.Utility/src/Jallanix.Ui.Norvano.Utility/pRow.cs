/*
 * Holds one row node's filter, parent id, id and caption with an XmlNodeList of its source
 * elements, and computes an aggregate over one attribute of those elements.
 */
using System;
using System.Xml;

namespace Jallanix.Ui.Norvano.Utility
{
	public class pRow 
	{
		private string m_Filter;
		private string m_Pid;
		private string m_Id;
		private string m_Caption;
		private XmlNodeList m_Row;
 		/// <summary>
		/// Constructor
		/// </summary>
		public pRow() 
		{
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~pRow() 
		{
		}

		public string Filter
		{
			get
			{
				return m_Filter;
			}
			set
			{
				m_Filter = value;
			}
		}
		public string Pid
		{
			get
			{
				return m_Pid;
			}
			set
			{
				m_Pid = value;
			}
		}


		public string Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
			}
		}


		public string Caption
		{
			get
			{
				return m_Caption;
			}
			set
			{
				m_Caption = value;
			}
		}

		public XmlNodeList Row
		{
			get
			{
				return m_Row;
			}
			set
			{
				m_Row = value;
			}
		}


		/// <summary>
		/// Function names match in any case. count ignores item; sum and average add the attribute
		/// parsed as double; min and max start from the first element. For values 2, 3 and 7 the
		/// results are 12, 4, 2 and 7. Unknown functions give 0, and Row must be assigned first.
		/// </summary>
		public string getFunction(string function,string item)
		{
			string fx = function.ToLower();
			double val = 0;
			switch(fx)
			{
				case "count" :
					val = m_Row.Count;
					break;
				case "sum" :
					val = 0;
					foreach(XmlElement x in m_Row)
					{
						val += Convert.ToDouble(x.GetAttribute(item));
					}
					break;
				case "average" : 
					val = 0;
					foreach(XmlElement x in m_Row)
					{
						val += Convert.ToDouble(x.GetAttribute(item));
					}
					// An empty list gives an average of 0 instead of dividing by zero.
					if (m_Row.Count > 0)
						val /= m_Row.Count;
					else
						val = 0;
					break;
				case "min" :
					if (m_Row.Count > 0)
						val = Convert.ToDouble(m_Row[0].Attributes.GetNamedItem(item).Value);
					foreach(XmlElement x in m_Row)
					{
						double z = Convert.ToDouble(x.GetAttribute(item));
						if (val > z)
							val = z;
					}
					break;
				case "max" : 
					if (m_Row.Count > 0)
						val = Convert.ToDouble(m_Row[0].Attributes.GetNamedItem(item).Value);
					foreach(XmlElement x in m_Row)
					{
						double z = Convert.ToDouble(x.GetAttribute(item));
						if (val < z)
							val = z;
					}	
					break;
			}
			return val.ToString(); 
		}
	}
}
