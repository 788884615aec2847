/*
 * Read-only view of one ZMCT_S_SEARCH_RESULT record. Each property returns the matching record
 * field unchanged, with no conversion or defaulting, so nulls and empty strings pass straight
 * through.
 */
using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Utility;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Object representing a result of a search via SalesDocumentService.CylinderSearch.
    /// </summary>
    public class SearchResult
    {
        /// <summary>
        /// Set once by the constructor and never replaced; no property has a setter.
        /// </summary>
        private ZMCT_S_SEARCH_RESULT searchData;
        #region Construct

        public SearchResult(ZMCT_S_SEARCH_RESULT searchData)
        {
            this.searchData = searchData;
        }

        #endregion Construct

        #region Properties

        public string Barcode
        {
            get { return this.searchData.BARCODE; }
        }

        public string ContainerId
        {
            get { return this.searchData.CONTAINERID; }
        }

        public string ContainerNumb
        {
            get { return this.searchData.CONTAINERNUMB; }
        }

        public string CustomerNumber
        {
            get { return this.searchData.CUSTOMERNUMBER; }
        }

        public string Gewei
        {
            get { return this.searchData.GEWEI; }
        }

        public string ManufacturerId
        {
            get { return this.searchData.MANUFACTURERID; }
        }

        public string ManufCylNumber
        {
            get { return this.searchData.MANUFCYLNUMBER; }
        }

        public string MatNr
        {
            get { return this.searchData.MATNR; }
        }

        /// <summary>
        /// Returned as stored; its unit comes separately from WaterVolUnit.
        /// </summary>
        public decimal WaterCapa
        {
            get { return this.searchData.WATERCAPA; }
        }

        public string WaterVolUnit
        {
            get { return this.searchData.WATERVOLUNIT; }
        }

        public decimal Weight
        {
            // Returned as stored, without rounding or unit conversion.
            get { return this.searchData.WEIGHT; }
        }

        #endregion Properties

    }
}
