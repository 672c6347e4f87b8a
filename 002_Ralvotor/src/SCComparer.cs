using System;
using System.Collections;
using System.Reflection;

namespace Ralvotor {
	/// <summary>
	/// This sorts by a public property named at construction, looked up by reflection on each
	/// object's runtime type.
	/// </summary>
	public class SCComparer : System.Collections.IComparer {
		private string m_SortPropertyName;
		private SortDirection m_SortDirection;

		public SCComparer(string sortPropertyName)
		{
			// Set the property for the comparer
			m_SortPropertyName = sortPropertyName;
			
			m_SortDirection = SortDirection.ASC; 
		}

		public SCComparer(string sortPropertyName, SortDirection sortDirection) {
			m_SortPropertyName = sortPropertyName;
			m_SortDirection = sortDirection;
		}

		/// <summary>
		/// If either object is null, or y's value is not IComparable (unless it is null and x's value
		/// is IComparable, which sorts y's null value first), this returns 0 and treats the
		/// pair as equal. A missing property makes GetProperty return null, and the call then
		/// throws.
		/// </summary>
		public int Compare(object x, object y) {
			int retVal = 0;

			// ensure that there are no null value objects.
			if (x != null && y != null) {
				object valX = null;
				object valY = null;

				// get the object's properties.
				valX = x.GetType().GetProperty(m_SortPropertyName).GetValue(x, null);
				valY = y.GetType().GetProperty(m_SortPropertyName).GetValue(y, null);

				// cast the <valY> property value to an <IComparable> object.
				IComparable valueY = valY as IComparable;

				// ensure valueY isn't null.
				if (valueY != null) {
					// compare the value with the flipped sort value.
					retVal = Flip(valueY.CompareTo(valX));
				}
				else {
					return (valY == null && valX is IComparable) ? Flip(-1) : 0;
				}

				return retVal;
			}
			else {
				return 0;
			}
		}

		private int Flip(int i) {
			return i * (int)m_SortDirection;
		}
	}
}
