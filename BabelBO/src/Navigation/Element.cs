/*
 * Holds a name and a class name, both fixed in the constructor and exposed read-only; Target
 * builds on it.
 */
namespace Vallalor.Babel.Navigation
{
	/// <summary>
	/// Summary description for Element.
	/// </summary>
	public class Element
	{
		#region Data-members
		private string _name;
		private string _className;
		#endregion

		public Element(string name, string className)
		{
			this._name = name;
			this._className = className;
		}

		#region Properties
		public string Name
		{
			get {return this._name; }
		}

		public string ClassName
		{
			get {return this._className; }
		}
		#endregion

	}
}
