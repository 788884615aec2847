/*
 * Defines a cylinder master-data form, the largest of the input views. The caller pushes label and
 * button captions in through write-only setters, and loads and reads back almost every cylinder
 * attribute as a read-write string. It fills item lists through five Clear and Add pairs. Six
 * handler slots, all ending in Event, cover the buttons and changes to manufacturer, product
 * number and text on the cylinder. Read-only focus flags and write-only visibility settings let
 * the caller adapt the form.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmInputCylinderDataView : IBabelView
    {
        /// <summary>
        /// The six slots are OK, Cancel, SearchCustomer and three change slots, all of the
        /// ButtonClicked type.
        /// </summary>
        ButtonClicked OkButtonClickedEvent
        {
            get;
            set;
        }

        ButtonClicked CancelButtonClickedEvent
        {
            get;
            set;
        }

        ButtonClicked SearchCustomerButtonClickedEvent
        {
            get;
            set;
        }

        ButtonClicked ManufacturerIdChangedEvent
        {
            get;
            set;
        }

        ButtonClicked ProductNumberChangedEvent
        {
            get;
            set;
        }

        ButtonClicked TextOnCylChangedEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Everything from here through SearchCustomerButtonText is write-only: label captions
        /// first, then three button captions.
        /// </summary>
        string BarcodeNoLabelText
        {
            set;
        }

        string StampedForLabelText
        {
            set;
        }
        
        string ProductLabelText
        {
            set;
        }

        string ProductNoLabelText
        {
            set;
        }

        string CustomerNoLabelText
        {
            set;
        }

        string TextOnCylLabelText
        {
            set;
        }

        string ContainerNumberLabelText
        {
            set;
        }

        string ManufacturerLabelText
        {
            set;
        }

        string ManufCylNumberLabelText
        {
            set;
        }

        string WorkingPressureLabelText
        {
            set;
        }

        string TestPressureLabelText
        {
            set;
        }

        string WaterCapaLabelText
        {
            set;
        }

        string WeightLabelText
        {
            set;
        }

        string ActualTareLabelText
        {
            set;
        }

        string CompleteTareLabelText
        {
            set;
        }

        string ManufacturerDateLabelText
        {
            set;
        }

        string TestDateLabelText
        {
            set;
        }

        string CertifNumberLabelText
        {
            set;
        }

        string ManufBatchLabelText
        {
            set;
        }

        string ValveSerNumberLabelText
        {
            set;
        }

        string OriginCodeLabelText
        {
            set;
        }

        string PorousMassLabelText
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

        string CancelButtonText
        {
            set;
        }

        string SearchCustomerButtonText
        {
            set;
        }

        /// <summary>
        /// Every value from Barcode through ValveSerNumber is readable and writable. Apart from
        /// PorousMass, all are strings, including pressures, capacity, weights and dates, so
        /// numeric and date conversion happens outside the view.
        /// </summary>
        string Barcode
        {
            get;
            set;
        }

        /// <summary>
        /// Readable here, unlike the write-only ProductDescription of the bundle, generic, ice bin
        /// and pallet forms.
        /// </summary>
        string ProductDescription
        {
            get;
            set;
        }

        string MaterialNumber
        {
            get;
            set;
        }

        string ContainerNumber
        {
            get;
            set;
        }

        string StampedFor
        {
            get;
            set;
        }

        string TextOnCyl
        {
            get;
            set;
        }

        string ManufacturerName
        {
            get;
            set;
        }

        /// <summary>
        /// The only typed value. It uses the same PorousMass type that AddPorousMassCode takes and
        /// that ClearPorousMassCodes empties.
        /// </summary>
        PorousMass PorousMass
        {
            get;
            set;
        }

        string ManufCylNr
        {
            get;
            set;
        }

        string WorkingPressure
        {
            get;
            set;
        }

        string TestPressure
        {
            get;
            set;
        }

        string WaterCapa
        {
            get;
            set;
        }

        string Weight
        {
            get;
            set;
        }

        string ActualTare
        {
            get;
            set;
        }

        string CompleteTare
        {
            get;
            set;
        }

        string ManufDate
        {
            get;
            set;
        }

        string NextImpDate
        {
            get;
            set;
        }

        string CertifNumber
        {
            get;
            set;
        }

        string ManufBatch
        {
            get;
            set;
        }

        string OriginCode
        {
            get;
            set;
        }

        string CustomerNumber
        {
            get;
            set;
        }

        string ValveSerNumber
        {
            get;
            set;
        }

        /// <summary>
        /// CustomerNumberVisible can be read back. ManufCylNumberVisible, TextOnCylVisible and
        /// ValveSerNumberVisible are write-only.
        /// </summary>
        bool CustomerNumberVisible
        {
            get;
            set;
        }

        bool ProductEnabled
        {
            get;
            set;
        }

        bool ManufCylNumberVisible
        {
            set;
        }

        bool TextOnCylVisible
        {
            set;
        }

        /// <summary>
        /// Four read-only focus flags, for the customer, certificate, container and valve serial
        /// inputs. Callers can only ask about focus, not set it.
        /// </summary>
        bool CustomerNumberFocused
        {
            get;
        }

        bool CertifNumberFocused
        {
            get;
        }

        bool ContainerNumberFocused
        {
            get;
        }

        bool ValveSerNumberFocused
        {
            get;
        }

        bool ValveSerNumberVisible
        {
            set;
        }

        /// <summary>
        /// Both settings are write-only and take values of their own types, VisibleMetric and
        /// VisibleExtraData, rather than a bool.
        /// </summary>
        VisibleMetric VisibleMetrics
        {
            set;
        }

        VisibleExtraData VisibleExtraDatas
        {
            set;
        }
        /// <summary>
        /// There are five Clear and Add pairs: StampedFor, TextOnCyl, manufacturer names, porous
        /// mass codes and owner. Owner has no property to read the chosen value back, and no method
        /// removes a single item.
        /// </summary>
        void ClearStampedFor();
        void ClearTextOnCyls();
        void ClearManufacturerNames();
        void ClearPorousMassCodes();
        void AddToStampedFor(string item);
        void AddToTextOnCyl(string item);
        void AddManufacturerName(string name);
        void AddPorousMassCode(PorousMass pm);
        void ClearOwner();
        void AddOwner(string val);
        /// <summary>
        /// The only method here that neither clears nor adds items. It takes no arguments and
        /// returns nothing.
        /// </summary>
        void RecomputeContainer();
    }
}
