using Vallalor.Babel.Persistence;
using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Repräsentiert ein Werk.
    /// </summary>
    public class Plant
        : APersistentObject, ICloneable, IComparable
    {

        /// <summary>
        /// Die WAS Struktur
        /// </summary>
        private ZMCT_S_PLANTDATA plantData;

        /// <summary>
        /// Liste der enthaltenen Lagerorte.
        /// </summary>
        List<StorageLocation> storageLocations = new List<StorageLocation>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="plantData">Modelwert für ZMCT_S_PLANTDATA</param>
        public Plant(ZMCT_S_PLANTDATA plantData)
        {
            // The given structure is kept by reference, not copied.
            this.plantData = plantData;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Plant()
        {
            // Every field is set to an empty string, so CreateGmTesters and Description do not hit
            // null on a fresh plant.
            plantData = new ZMCT_S_PLANTDATA();
            plantData.COMPANYCODE = string.Empty;
            plantData.NAME1 = string.Empty;
            plantData.ORT01 = string.Empty;
            plantData.PSTLZ = string.Empty;
            plantData.STRAS = string.Empty;
            plantData.TEL_NUMBER = string.Empty;
            plantData.VKORG = string.Empty;
            plantData.WERKS = string.Empty;
            plantData.DEPALLET_STO = string.Empty;
            plantData.GM_TESTERS = string.Empty;
        }

        /// <summary>
        /// Liste von Lagerorten.
        /// </summary>
        public List<StorageLocation> StorageLocations
        {
            get { return storageLocations; }
        }

        /// <summary>
        /// Firmencode (Mandant).
        /// </summary>
        public string CompanyCode
        {
            get { return plantData.COMPANYCODE; }
            set { plantData.COMPANYCODE = value; }
        }

        /// <summary>
        /// Name, Name1 des Werks
        /// </summary>
        public string Name1
        {
            get { return plantData.NAME1; }
            set { plantData.NAME1 = value; }
        }

        /// <summary>
        /// Ort.
        /// </summary>
        public string Ort01
        {
            get { return plantData.ORT01; }
            set { plantData.ORT01 = value; }
        }

        /// <summary>
        /// Postleitzahl.
        /// </summary>
        public string Pstlz
        {
            get { return plantData.PSTLZ; }
            set { plantData.PSTLZ = value; }
        }

        /// <summary>
        /// Strasse.
        /// </summary>
        public string Stras
        {
            get { return plantData.STRAS; }
            set { plantData.STRAS = value; }
        }

        /// <summary>
        /// Vertriebsorganisation.
        /// </summary>
        public string VkOrg
        {
            get { return plantData.VKORG; }
            set { plantData.VKORG = value; }
        }

        /// <summary>
        /// Werksnr.
        /// </summary>
        public string Werks
        {
            get { return plantData.WERKS; }
            set { plantData.WERKS = value; }
        }

        /// <summary>
        /// Werkbeschreibung
        /// </summary>
        public string Description
        {
            get { return plantData.WERKS + " - " + plantData.NAME1; }
        }

        /// <summary>
        /// Telephonenumber
        /// </summary>
        public string TelephoneNumber
        {
            get { return plantData.TEL_NUMBER; }
            set { plantData.TEL_NUMBER = value; }
        }

        /// <summary>
        /// Lagerort für Entleerpalette
        /// </summary>
        public string DePalletSto
        {
            get { return plantData.DEPALLET_STO; }
            set { plantData.DEPALLET_STO = value; }
        }

        /// <summary>
        /// Schalter ob GM für Gasetestetr
        /// </summary>
        public string GmTesters
        {
            get { return plantData.GM_TESTERS; }
        }
        /// <summary>
        /// True for any non-empty GM_TESTERS value. Throws if the structure came in through the
        /// other constructor with a null field.
        /// </summary>
        public bool CreateGmTesters
        {
            get { return !plantData.GM_TESTERS.Equals(string.Empty); }
        }

        /// <summary>
        /// Only the value "A" turns GM for testers on for all.
        /// </summary>
        public bool CreateGmTesters4All
        {
            get { return plantData.GM_TESTERS.Equals(ABabelObjectConst.GmTestersFlagAll); }
        }
        /// <summary>
        /// Gibt zurück, ob fuer diese Fabrik der angegebene Lagerort vorhanden ist.
        /// </summary>
        /// <param name="storageLocation">Lagerort</param>
        /// <returns>true, wenn der Lagerort für das Fabrik vorhanden ist.</returns>
        public bool HasStorageLocation(string storageLocation)
        {
            foreach (StorageLocation sloc in storageLocations)
            {
                // The comparison is exact and case-sensitive on the location number.
                if (sloc.Number.Equals(storageLocation))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares two objects with each other
        /// </summary>
        /// <param name="obj">The object compared to</param>
        /// <returns>-1 = less than paramObject
        /// 0 = equals
        /// 1 = greater than</returns>
        public int CompareTo(object obj)
        {
            Plant instance = obj as Plant;

            // Non-plant or null objects sort before every plant.
            if (instance == null)
            {
                return 1;
            }
            else
            {
                return Werks.CompareTo(instance.Werks);
            }
        }

        /// <summary>
        /// Create Clone
        /// </summary>
        /// <returns>Object Clone</returns>
        public object Clone()
        {
            // The clone gets its own plantData structure with the header fields copied, and the
            // storage locations are cloned one by one.
            Plant p = new Plant();
            p.plantData.COMPANYCODE = this.plantData.COMPANYCODE;
            p.plantData.NAME1 = this.plantData.NAME1;
            p.plantData.ORT01 = this.plantData.ORT01;
            p.plantData.PSTLZ = this.plantData.PSTLZ;
            p.plantData.STRAS = this.plantData.STRAS;
            p.plantData.TEL_NUMBER = this.plantData.TEL_NUMBER;
            p.plantData.VKORG = this.plantData.VKORG;
            p.plantData.WERKS = this.plantData.WERKS;
            p.plantData.DEPALLET_STO = this.plantData.DEPALLET_STO;
            p.plantData.GM_TESTERS = this.plantData.GM_TESTERS;
            foreach (StorageLocation sl in this.StorageLocations)
            {
                p.StorageLocations.Add(sl.Clone() as StorageLocation);
            }
            return p;
        }

        /// <summary>
        /// Liefert den Fabrikenidentifikator.
        /// </summary>
        /// <returns>Objektbezeichner.</returns>
        public override object GetIdentifier()
        {
            // The identifier combines the type name and plant number, for example
            // "Vallalor.Babel.BO.Plant#1000".
            return this.GetType().ToString() + "#" + this.Werks;
        }

        #region Overrides of Object

        /// <summary>
        /// Gibt die String-Darstellung des Werks zurück.
        /// </summary>
        /// <returns>Werksbeschreibung.</returns>
        public override string ToString()
        {
            return Description;
        }

        #endregion Overrides of Object
    }
}
