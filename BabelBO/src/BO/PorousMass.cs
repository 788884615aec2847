namespace Vallalor.Babel.BO {
	/// <summary>
	/// Porous mass of a container, wrapping the service record.
	/// </summary>
	public class PorousMass {
		
		private Vallalor.Babel.SapWas.ZMCT_POROUS_MASS porousMass;
		
		public PorousMass(Vallalor.Babel.SapWas.ZMCT_POROUS_MASS porousMass) {
			this.porousMass = porousMass;
		}
		
		/// <summary>
		/// The empty constructor sets both fields to empty strings, so the getters never return
		/// null for a new instance.
		/// </summary>
		public PorousMass() {
			this.porousMass = new Vallalor.Babel.SapWas.ZMCT_POROUS_MASS();
			this.porousMass.POROUSMASSA = string.Empty;
			this.porousMass.DESCRIPTION = string.Empty;
		}
		
		public string PorousMassId {
			get {
				return this.porousMass.POROUSMASSA;
			}
		}
		
		public string Description {
			get {
				return this.porousMass.DESCRIPTION;
			}
		}

		/// <summary>
		/// Returns the description.
		/// </summary>
		/// <returns>Print-/Viewable representation of this char as string.</returns>
		public override string ToString() {
			return this.Description;
		}
	}
}
