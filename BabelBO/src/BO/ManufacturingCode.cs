using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Represents a Manufacturer Code.
    /// a Manufacturer Code is used for car equipments to identify the manufacturer for warranty issues
    /// </summary>
    public class ManufacturingCode
    {
        /// <summary>
        /// Manufacturing Code
        /// </summary>
        private ZMCT_MANUFACODE manufCode;

        /// <summary>
        /// Sets the attributes to default values.
        /// </summary>
        public ManufacturingCode()
        {
            this.manufCode = new ZMCT_MANUFACODE();
        }

        /// <summary>
        /// constructor for type Manufacturing Code
        /// </summary>
        /// <param name="manufCode"></param>
        public ManufacturingCode(ZMCT_MANUFACODE manufCode)
        {
            // The given record is kept as it is, not copied, so setters here write through to the
            // caller's object.
            this.manufCode = manufCode;
        }

        /// <summary>
        /// Setter/Getter for the Mandant/Client.
        /// </summary>
        /// <value>Mandant/Client for MDM</value>
        public string Mandt
        {
            get { return this.manufCode.MANDT; }
            set { this.manufCode.MANDT = value; }
        }

        /// <summary>
        /// Setter/Getter for the attribute Manufacturer ID.
        /// </summary>
        /// <value>an identifier for the Manufacturer</value>
        public string ManufacturerId
        {
            get { return this.manufCode.MANUFACTURERID; }
            set { this.manufCode.MANUFACTURERID = value; }
        }

        /// <summary>
        /// Setter/Getter for the Description.
        /// </summary>
        /// <value>Manufacturer Code Description</value>
        public string Description
        {
            get { return this.manufCode.DESCRIPTION; }
            set { this.manufCode.DESCRIPTION = value; }
        }
    }
}
