/*
 * Defines a cylinder-data screen: the caller fills the label texts and the data properties,
 * assigns ButtonClicked handlers for the five buttons, and switches the visibility of the
 * change-barcode and change-data buttons. Two byte enums describe extra fields and metrics as bit
 * flags.
 */
using System;

namespace Vallalor.Babel.View
{
    /// <summary>
    /// Each member is a distinct power of two, so several can be OR-ed into one byte; for example
    /// TestDate | OriginCode = 2 + 16 = 18, and all seven together give 127. No member has the
    /// value zero.
    /// </summary>
    public enum VisibleExtraData : byte
    {
        ManufaturerDate = 1,
        TestDate = 2,
        CertifNumber = 4,
        ManufacturerBatch = 8,
        OriginCode = 16,
        ValveSerNumber = 32,
        PorousMass = 64
    }

    /// <summary>
    /// Bit flags like VisibleExtraData, but with None = 0 as the empty set; all six flags together
    /// give 63, and for example Weight | ActualTare = 4 + 8 = 12.
    /// </summary>
    public enum VisibleMetric : byte
    {
        None = 0,
        WorkingPressure = 1,
        WaterCapa = 2,
        Weight = 4,
        ActualTare = 8,
        TestPressure = 16,
		CompleteTare = 32
    }

    public interface IMdmShowCylinderDataView : IBabelView
    {
        #region Properties
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked WorkInfoButtonClicked { get; set; }
        ButtonClicked ChangeBarcodeButtonClicked { get; set; }
        ButtonClicked ChangeDataButtonClicked { get; set; }
        ButtonClicked MaintainMessageButtonClicked { get; set; }
        /// <summary>
        /// The label-text properties are set-only, so a caller can push captions in but never read
        /// them back.
        /// </summary>
        String BarcodeNoLabelText { set; }
        String ContainerTypeLabelText { set; }
        String ProductNoLabelText { set; }
        String ProductLabelText { set; }
        String OwnerLabelText { set; }
        String CustomerNoLabelText { set; }
        String ContainerNumbLabelText { set; }
        String ManufacturerLabelText { set; }
        String ManufacturerNoLabelText { set; }
        String StampedForLabelText { set; }
        String FillingPressureLabelText { set; }
        String RealVolumeLabelText { set; }
        String WeightLabelText { set; }
        String TareLabelText { set; }
        String ManufacturerDateLabelText { set; }
        String TestDateLabelText { set; }
        String OkButtonText { set; }
        String WorkInfoButtonText { set; }
        String ChangeBarcodeButtonText { set; }
        String ChangeDataButtonText { set; }
        String MessageButtonText { set; }
        /// <summary>
        /// The data fields are read-write, so the caller can read values back as well as set them.
        /// </summary>
        String Barcode { get;set; }
        String ContainerStatus { get; set; }
        String ContainerDescription { get; set; }
        String MaterialNumber { get; set; }
        String ProductDescription { get; set; }
        String TextOnCyl { get; set; }
        String CustomerNumber { get; set; }
        String ContainerNumb { get; set; }
        String Manufacturer { get; set; }
        String ManfacturerName { get; set; }
        String ManufacturerId { get; set; }
        String ManufCylNr { get; set; }
        String StampedFor { get; set; }
        String WorkingPressure { get; set; }
        String WaterCapa { get; set; }
        String Weight { get; set; }
        String ActualTare { get; set; }
        String ManufDate { get; set; }
        String NextImpDate { get; set; }
        Boolean ChangeBarcodeVisible { set; }
        Boolean ChangeDataVisible { set; }
        #endregion        
    }
}
