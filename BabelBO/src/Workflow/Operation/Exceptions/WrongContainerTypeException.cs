using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions {

	/// <summary>
	/// Thrown when a container has the wrong type of container.
	/// </summary>
	public class WrongContainerTypeException : Exception {

		private string typeOfContainer;

		/// <summary>
		/// Stores the given type unchanged for TypeOfContainer; null is accepted.
		/// </summary>
		public WrongContainerTypeException(string t) {
			this.typeOfContainer = t;
		}

		public string TypeOfContainer {
			get {
				return typeOfContainer;
			}
		}
	}
}
