using System;
using System.Xml.Serialization;

using Vallalor.Babel.Common;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// This class is used to map a Cylinder.
	/// </summary>
	public class Cylinder : AContainer, IBatchable
	{
		// Catch the cylinder data record
		private ZMCT_CYLINDDATA cylinderData;


		// Use temporary barcode until Palletized
		private string palletBarcode = string.Empty;
		// Reference to the Pallet, that the Cylinder is assigned to
		private Pallet pallet;
		// Reference to the Bundle, that the Cylinder is assigned to
		private Bundle bundle;
		// Reference to the Bundle, that the Cylinder was part of
		private string bundleBarcode = string.Empty;

		// Undo variable
		private string undoPalletBarcode;
		private Pallet undoPallet;

		// Map from existingCylinder
		private string mappedFromExistingCylinderBarcode = string.Empty;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="cylinderData">
		/// A <see cref="ZMCT_CYLINDDATA"/>
		/// </param>
		/// <param name="containerData">
		/// A <see cref="ZMCT_CONTAINDATA"/>
		/// </param>
		public Cylinder(ZMCT_CYLINDDATA cylinderData, ZMCT_CONTAINDATA containerData) : base(containerData)
		{
			// The incoming record is copied field by field into a fresh instance, so later edits
			// through the setters never touch the caller's object.
			this.cylinderData = new ZMCT_CYLINDDATA();

			this.cylinderData.ACTUALTARE = cylinderData.ACTUALTARE;
			this.cylinderData.BASEPLATE = cylinderData.BASEPLATE;
			this.cylinderData.BATCHNUMBER = cylinderData.BATCHNUMBER;
			this.cylinderData.BESTBEFOREDATE = cylinderData.BESTBEFOREDATE;
			this.cylinderData.CERTIFNUMBER = cylinderData.CERTIFNUMBER;
			this.cylinderData.CERTIFTYPE = cylinderData.CERTIFTYPE;
			this.cylinderData.CLAIMLABEL = cylinderData.CLAIMLABEL;
			this.cylinderData.COLERETTE = cylinderData.COLERETTE;
			this.cylinderData.COMPLETETARE = cylinderData.COMPLETETARE;
			this.cylinderData.CONTAINERID = cylinderData.CONTAINERID;
			this.cylinderData.CYLMAT = cylinderData.CYLMAT;
			this.cylinderData.DIAMETER = cylinderData.DIAMETER;
			this.cylinderData.FRAMESUPPLIER = cylinderData.FRAMESUPPLIER;
			this.cylinderData.GEWEI = cylinderData.GEWEI;
			this.cylinderData.HEIGHT = cylinderData.HEIGHT;
			this.cylinderData.IMPSLOPE = cylinderData.IMPSLOPE;
			this.cylinderData.IMPSLOPEPOS = cylinderData.IMPSLOPEPOS;
			this.cylinderData.INITIALACETDATE = cylinderData.INITIALACETDATE;
			this.cylinderData.INITIALCERTDATE = cylinderData.INITIALCERTDATE;
			this.cylinderData.INITIALIMPDATE = cylinderData.INITIALIMPDATE;
			this.cylinderData.LASTCERTDATE = cylinderData.LASTCERTDATE;
			this.cylinderData.LASTCHECKDATE = cylinderData.LASTCHECKDATE;
			this.cylinderData.LASTIMPDATE = cylinderData.LASTIMPDATE;
			this.cylinderData.MANDT = cylinderData.MANDT;
			this.cylinderData.MANUFACTURERID = cylinderData.MANUFACTURERID;
			this.cylinderData.MANUFBATCH = cylinderData.MANUFBATCH;
			this.cylinderData.MANUFCYLNUMBER = cylinderData.MANUFCYLNUMBER;
			this.cylinderData.MANUFDATE = cylinderData.MANUFDATE;
			this.cylinderData.NEXTIMPDATE = cylinderData.NEXTIMPDATE;
			this.cylinderData.OGIVES = cylinderData.OGIVES;
			this.cylinderData.ORIGINALTARE = cylinderData.ORIGINALTARE;
			this.cylinderData.POROUSMASSA = cylinderData.POROUSMASSA;
			this.cylinderData.PRCTR = cylinderData.PRCTR;
			this.cylinderData.PREVIMPDATE = cylinderData.PREVIMPDATE;
			this.cylinderData.REGULATION = cylinderData.REGULATION;
			this.cylinderData.REMARKS = cylinderData.REMARKS;
			this.cylinderData.SALEDATE = cylinderData.SALEDATE;
			this.cylinderData.STAMPEDFOR = cylinderData.STAMPEDFOR;
			this.cylinderData.TESTINTERVAL = cylinderData.TESTINTERVAL;
			this.cylinderData.TESTLOCATIONID = cylinderData.TESTLOCATIONID;
			this.cylinderData.TESTPRESSURE = cylinderData.TESTPRESSURE;
			this.cylinderData.TEXTONCYL = cylinderData.TEXTONCYL;
			this.cylinderData.THICKNESS = cylinderData.THICKNESS;
			this.cylinderData.TOXIC = cylinderData.TOXIC;
			this.cylinderData.VALVESERNUMBER = cylinderData.VALVESERNUMBER;
			this.cylinderData.WATERCAPA = cylinderData.WATERCAPA;
			this.cylinderData.WATERCAPATH = cylinderData.WATERCAPATH;
			this.cylinderData.WATERVOLUNIT = cylinderData.WATERVOLUNIT;
			this.cylinderData.WEIGHT = cylinderData.WEIGHT;
			this.cylinderData.WORKINGPRESSURE = cylinderData.WORKINGPRESSURE;
			// FILLCOUNTER is an int and is copied as is; a negative value marks an unknown count,
			// as set by the parameterless constructor.
			this.cylinderData.FILLCOUNTER = cylinderData.FILLCOUNTER;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public Cylinder() : base()
		{
			// The record must exist before any setter below runs, because every setter reads and
			// writes through cylinderData.
			this.cylinderData = new ZMCT_CYLINDDATA();
            //Initialized to 01 for certain cases aa is to identify cylinder
			ContainerType = AContainer.ContainerTypeCylinder;
			// These assignments go through the setters, so PropertyChanged ends up true after
			// construction whenever any value differs from the record's defaults.
			ActualTare = 0;
			BasePlate = String.Empty;
			BatchNumber = String.Empty;
			BestBeforeDate = String.Empty;
			CertifNumber = String.Empty;
			CertifType = String.Empty;
			ClaimLabel = String.Empty;
			Colorette = String.Empty;
			CompleteTare = 0;
			Cylmat = String.Empty;
			BundleBarcode = String.Empty;
			Diameter = 0;
			FrameSupplier = String.Empty;
			// Weight defaults to kilograms and water volume to litres, so Weight and WaterCapa
			// have a unit even before data arrives from the ERP.
			Gewei = "KG";
			Height = String.Empty;
			ImpSlope = String.Empty;
			ImpSlopePos = String.Empty;
			InitialAcetDate = String.Empty;
			InitialImpDate = String.Empty;
			LastCheckDate = String.Empty;
			LastImpDate = String.Empty;
			ManufacturerId = String.Empty;
			ManufBatch = String.Empty;
			ManufCylNr = String.Empty;
			ManufDate = String.Empty;
			Ogives = String.Empty;
			OriginalTare = 0;
			PorousMassa = String.Empty;
			Prctr = String.Empty;
			PrevImpDate = String.Empty;
			Regulation = String.Empty;
			Remarks = String.Empty;
			SaleDate = String.Empty;
			StampedFor = String.Empty;
			TestInterval = String.Empty;
			TestLocationId = String.Empty;
			TestPressure = 0;
			TextOnCyl = String.Empty;
			Thickness = 0;
			Toxic = String.Empty;
			ValveSerNumber = String.Empty;
			WaterCapa = 0;
			WaterCapaTh = 0;
			WaterVolUnit = "L";
			Weight = 0;
			WorkingPressure = 0;
			// FillCounter is set to -1 to mark the count as not yet known; its setter does not
			// raise PropertyChanged.
			FillCounter = -1;
			PalletBarcode = String.Empty;
			BundleBarcode = String.Empty;
		}

		/// <summary>
		/// Property providing access to the Cylinder Web Service data.
		/// </summary>
		public ZMCT_CYLINDDATA CylinderData
		{
			get {return cylinderData;}
		}
		
		/// <summary>
		/// Property providing access to the Manufacturer Id.
		/// </summary>
		public string ManufacturerId
		{
			get {return cylinderData.MANUFACTURERID;}
			set
			{
				// Every string setter treats null as a change and stores String.Empty, so the
				// record never holds null through a setter, and a null always sets PropertyChanged
				// even when the field is already empty.
				if (value == null || !value.Equals(cylinderData.MANUFACTURERID))
				{
					cylinderData.MANUFACTURERID = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Manufacturer Cylinder number.
		/// </summary>
		public string ManufCylNr
		{
			get {return cylinderData.MANUFCYLNUMBER;}
			set
			{
				if (value == null || !value.Equals(cylinderData.MANUFCYLNUMBER))
				{
					cylinderData.MANUFCYLNUMBER = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to Remarks.
		/// </summary>
		public string Remarks
		{
			get {return cylinderData.REMARKS;}
			set
			{
				if (value == null || !value.Equals(cylinderData.REMARKS))
				{
					cylinderData.REMARKS = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Batch Number.
		/// </summary>
		public string BatchNumber
		{
			get {return cylinderData.BATCHNUMBER;}
			set
			{
				// Unlike the other string setters, this one has no null check: a null value throws
				// NullReferenceException. Batch numbers are always stored upper case, so "ab12"
				// and "AB12" count as the same value and raise no change.
				string batchNumberUpper = value.ToUpper();
				if (!batchNumberUpper.Equals(cylinderData.BATCHNUMBER))
				{
					cylinderData.BATCHNUMBER = batchNumberUpper;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Best before date.
		/// </summary>
		public string BestBeforeDate
		{
			get {return cylinderData.BESTBEFOREDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.BESTBEFOREDATE))
				{
					cylinderData.BESTBEFOREDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Calculates the minimum shelf life under run date depending on the best before date
		/// and the full product settings for batch management.
		/// </summary>
		public DateTime MinShelfLifeUnderRunDate
		{
			get
			{
				// DateTime.MaxValue means "no limit": it is returned when there is no best before
				// date, no full product, or a product without batch management.
				if (cylinderData.BESTBEFOREDATE.Equals(String.Empty) || FullProduct == null || !FullProduct.IsBatchManaged)
					return DateTime.MaxValue;

				DateTime bestBefore;
				double mhdRz;

				try
				{
					bestBefore = StringUtil.ConvertString2DateTime(cylinderData.BESTBEFOREDATE);
					mhdRz = (double)FullProduct.MhdRz;

					// Iprkz selects the unit of MhdRz: empty for days, "1" for weeks, "2" for
					// months, "3" for years. For example, a best before date of 2020-06-30 with
					// MhdRz 2 gives 06-28 in days, 06-16 in weeks, 04-30 in months and 2018-06-30
					// in years.
					switch(FullProduct.Iprkz)
					{
						case ABabelObjectConst.PeriodIndicatorDay: //Tage
							return bestBefore.AddDays(-mhdRz);
						case ABabelObjectConst.PeriodIndicatorWeek://Wochen
							return bestBefore.AddDays(-(mhdRz*7d));
						case ABabelObjectConst.PeriodIndicatorMonth://Monate
							// Months and years are cast to int, so a fractional MhdRz is
							// truncated, while days and weeks keep the fraction.
							return bestBefore.AddMonths(-(int)mhdRz);
						case ABabelObjectConst.PeriodIndicatorYear://Jahre
							return bestBefore.AddYears(-(int)mhdRz);
						default:
							// An unknown unit code applies no offset and returns the best before
							// date itself.
							return bestBefore;
					}
				}
				catch
				{
					return DateTime.MaxValue;
				}				
			}
		}

		/// <summary>
		/// Property providing access to the Claim Label.
		/// </summary>
		public string ClaimLabel
		{
			get {return cylinderData.CLAIMLABEL;}
			set
			{
				if (value == null || !value.Equals(cylinderData.CLAIMLABEL))
				{
					cylinderData.CLAIMLABEL = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Impuls Slope.
		/// </summary>
		public string ImpSlope
		{
			get {return cylinderData.IMPSLOPE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.IMPSLOPE))
				{
					cylinderData.IMPSLOPE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Impuls Slope Position.
		/// </summary>
		public string ImpSlopePos
		{
			get {return cylinderData.IMPSLOPEPOS;}
			set
			{
				if (value == null || !value.Equals(cylinderData.IMPSLOPEPOS))
				{
					cylinderData.IMPSLOPEPOS = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Initial Imp. Date.
		/// </summary>
		public string InitialImpDate
		{
			get {return cylinderData.INITIALIMPDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.INITIALIMPDATE))
				{
					cylinderData.INITIALIMPDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Last Imp. Date.
		/// </summary>
		public string LastImpDate
		{
			get {return cylinderData.LASTIMPDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.LASTIMPDATE))
				{
					cylinderData.LASTIMPDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Prev Imp Date.
		/// </summary>
		public string PrevImpDate
		{
			get {return cylinderData.PREVIMPDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.PREVIMPDATE))
				{
					cylinderData.PREVIMPDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Manufacturing Date.
		/// </summary>
		public string ManufDate
		{
			get {return cylinderData.MANUFDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.MANUFDATE))
				{
					cylinderData.MANUFDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Last Check Date.
		/// </summary>
		public string LastCheckDate
		{
			get {return cylinderData.LASTCHECKDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.LASTCHECKDATE))
				{
					cylinderData.LASTCHECKDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Next Imp Date.
		/// </summary>
		public string NextImpDate
		{
			get {return cylinderData.NEXTIMPDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.NEXTIMPDATE))
				{
					// A changed next test date sets all four retest flags on CheckResult to 1, so
					// the cylinder is checked again in every later step. The flags are set even
					// when only null is passed.
					CheckResult.Retest = CheckResult.RetestFilling = CheckResult.RetestMdm = CheckResult.RetestSto = 1;
					cylinderData.NEXTIMPDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Initial Acet Date.
		/// </summary>
		public string InitialAcetDate
		{
			get {return cylinderData.INITIALACETDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.INITIALACETDATE))
				{
					cylinderData.INITIALACETDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Sale Date.
		/// </summary>
		public string SaleDate
		{
			get {return cylinderData.SALEDATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.SALEDATE))
				{
					cylinderData.SALEDATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Test Interval.
		/// </summary>
		public string TestInterval
		{
			get {return cylinderData.TESTINTERVAL;}
			set
			{
				if (value == null || !value.Equals(cylinderData.TESTINTERVAL))
				{
					cylinderData.TESTINTERVAL = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Stamped For.
		/// </summary>
		public string StampedFor
		{
			get {return cylinderData.STAMPEDFOR;}
			set
			{
				if (value == null || !value.Equals(cylinderData.STAMPEDFOR))
				{
					cylinderData.STAMPEDFOR = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Text on Cyl.
		/// </summary>
		public string TextOnCyl
		{
			get {return cylinderData.TEXTONCYL;}
			set
			{
				if (value == null || !value.Equals(cylinderData.TEXTONCYL))
				{
					cylinderData.TEXTONCYL = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Certification Type.
		/// </summary>
		public string CertifType
		{
			get {return cylinderData.CERTIFTYPE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.CERTIFTYPE))
				{
					cylinderData.CERTIFTYPE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Certification Number.
		/// </summary>
		public string CertifNumber
		{
			get {return cylinderData.CERTIFNUMBER;}
			set
			{
				if (value == null || !value.Equals(cylinderData.CERTIFNUMBER))
				{
					cylinderData.CERTIFNUMBER = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Test Pressure.
		/// </summary>
		public decimal TestPressure
		{
			// The decimal setters compare by value, so assigning the same number again does not
			// set PropertyChanged.
			get {return cylinderData.TESTPRESSURE;}
			set
			{
				if (!value.Equals(cylinderData.TESTPRESSURE))
				{
					cylinderData.TESTPRESSURE = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Working Pressure.
		/// </summary>
		public decimal WorkingPressure
		{
			get {return cylinderData.WORKINGPRESSURE;}
			set
			{
				if (!value.Equals(cylinderData.WORKINGPRESSURE))
				{
					cylinderData.WORKINGPRESSURE = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Actual Tare.
		/// </summary>
		public decimal ActualTare
		{
			get {return cylinderData.ACTUALTARE;}
			set
			{
				if (!value.Equals(cylinderData.ACTUALTARE))
				{
					cylinderData.ACTUALTARE = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Original Tare.
		/// </summary>
		public decimal OriginalTare
		{
			get {return cylinderData.ORIGINALTARE;}
			set
			{
				if (!value.Equals(cylinderData.ORIGINALTARE))
				{
					cylinderData.ORIGINALTARE = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Complete Tare.
		/// </summary>
		public decimal CompleteTare
		{
			get {return cylinderData.COMPLETETARE;}
			set
			{
				if (!value.Equals(cylinderData.COMPLETETARE))
				{
					cylinderData.COMPLETETARE = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Water Capacity Th.
		/// </summary>
		public decimal WaterCapaTh
		{
			get {return cylinderData.WATERCAPATH;}
			set
			{
				if (!value.Equals(cylinderData.WATERCAPATH))
				{
					cylinderData.WATERCAPATH = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Water Capacity.
		/// </summary>
		public decimal WaterCapa
		{
			get {return cylinderData.WATERCAPA;}
			set
			{
				if (!value.Equals(cylinderData.WATERCAPA))
				{
					cylinderData.WATERCAPA = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Water Vol. Unit.
		/// </summary>
		public string WaterVolUnit
		{
			get {return cylinderData.WATERVOLUNIT;}
			set
			{
				if (value == null || !value.Equals(cylinderData.WATERVOLUNIT))
				{
					cylinderData.WATERVOLUNIT = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Weight.
		/// </summary>
		public decimal Weight
		{
			get {return cylinderData.WEIGHT;}
			set
			{
				if (!value.Equals(cylinderData.WEIGHT))
				{
					cylinderData.WEIGHT = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Weight Unit.
		/// </summary>
		public string Gewei
		{
			get {return cylinderData.GEWEI;}
			set
			{
				if (value == null || !value.Equals(cylinderData.GEWEI))
				{
					cylinderData.GEWEI = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Height.
		/// </summary>
		public string Height
		{
			get {return cylinderData.HEIGHT;}
			set
			{
				if (value == null || !value.Equals(cylinderData.HEIGHT))
				{
					cylinderData.HEIGHT = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Diameter.
		/// </summary>
		public decimal Diameter
		{
			get {return cylinderData.DIAMETER;}
			set
			{
				if (!value.Equals(cylinderData.DIAMETER))
				{
					cylinderData.DIAMETER = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Thickness.
		/// </summary>
		public decimal Thickness
		{
			get {return cylinderData.THICKNESS;}
			set
			{
				if (!value.Equals(cylinderData.THICKNESS))
				{
					cylinderData.THICKNESS = value;
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Lining Material.
		/// </summary>
		public string Cylmat
		{
			get {return cylinderData.CYLMAT;}
			set
			{
				if (value == null || !value.Equals(cylinderData.CYLMAT))
				{
					cylinderData.CYLMAT = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Baseplate Material.
		/// </summary>
		public string BasePlate
		{
			get {return cylinderData.BASEPLATE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.BASEPLATE))
				{
					cylinderData.BASEPLATE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Ogives.
		/// </summary>
		public string Ogives
		{
			get {return cylinderData.OGIVES;}
			set
			{
				if (value == null || !value.Equals(cylinderData.OGIVES))
				{
					cylinderData.OGIVES = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Colorette.
		/// </summary>
		public string Colorette
		{
			get {return cylinderData.COLERETTE;}
			set
			{
				if (value == null || !value.Equals(cylinderData.COLERETTE))
				{
					cylinderData.COLERETTE = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Regulation.
		/// </summary>
		public string Regulation
		{
			get {return cylinderData.REGULATION;}
			set
			{
				if (value == null || !value.Equals(cylinderData.REGULATION))
				{
					cylinderData.REGULATION = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Frame Supplier.
		/// </summary>
		public string FrameSupplier
		{
			get {return cylinderData.FRAMESUPPLIER;}
			set
			{
				if (value == null || !value.Equals(cylinderData.FRAMESUPPLIER))
				{
					cylinderData.FRAMESUPPLIER = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Manufacturer Batch.
		/// </summary>
		public string ManufBatch
		{
			get {return cylinderData.MANUFBATCH;}
			set
			{
				if (value == null || !value.Equals(cylinderData.MANUFBATCH))
				{
					cylinderData.MANUFBATCH = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Porous Massa.
		/// </summary>
		public string PorousMassa
		{
			get {return cylinderData.POROUSMASSA;}
			set
			{
				if (value == null || !value.Equals(cylinderData.POROUSMASSA))
				{
					cylinderData.POROUSMASSA = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Test Location Id.
		/// </summary>
		public string TestLocationId
		{
			get {return cylinderData.TESTLOCATIONID;}
			set
			{
				if (value == null || !value.Equals(cylinderData.TESTLOCATIONID))
				{
					cylinderData.TESTLOCATIONID = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Prctr.
		/// </summary>
		public string Prctr
		{
			get {return cylinderData.PRCTR;}
			set
			{
				if (value == null || !value.Equals(cylinderData.PRCTR))
				{
					cylinderData.PRCTR = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Valve Serial Number.
		/// </summary>
		public string ValveSerNumber
		{
			get {return cylinderData.VALVESERNUMBER;}
			set
			{
				if (value == null || !value.Equals(cylinderData.VALVESERNUMBER))
				{
					cylinderData.VALVESERNUMBER = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Toxic.
		/// </summary>
		public string Toxic
		{
			get {return cylinderData.TOXIC;}
			set
			{
				if (value == null || !value.Equals(cylinderData.TOXIC))
				{
					cylinderData.TOXIC = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property for accessing the Bundle, that the Cylinder is assigned to.
		/// </summary>
		public Bundle Bundle
		{
			get { return bundle; }
			set
			{
				// Assigning a bundle keeps BundleBarcode in step with it, and clearing the bundle
				// empties the barcode. Setting BundleBarcode directly does not update this
				// reference.
				bundle = value;
				if (bundle == null)
				{
					BundleBarcode = String.Empty;
				}
				else
				{
					BundleBarcode = bundle.Barcode;
				}
			}
		}

		/// <summary>
		/// Property for accessing the Pallet, that the Cylinder is assigned to.
		/// </summary>
		public Pallet Pallet
		{
			get { return pallet; }
			set
			{
				// Assigning a pallet keeps PalletBarcode in step with it. IsPalletized depends
				// only on this reference, not on the barcode.
				pallet = value;
				if (pallet == null)
				{
					PalletBarcode = String.Empty;
				}
				else
				{
					PalletBarcode = pallet.Barcode;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Pallet Barcode.
		/// </summary>
		public string PalletBarcode 
		{
			// This barcode can be set on its own, as a temporary value before a Pallet object is
			// assigned.
			get {return palletBarcode;}
			set
			{
				if (value == null || !value.Equals(palletBarcode))
				{
					palletBarcode = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Bundle Barcode.
		/// </summary>
		public string BundleBarcode
		{
			get { return bundleBarcode; }
			set
			{
				if (value == null || !value.Equals(bundleBarcode))
				{
					bundleBarcode = (value == null ? String.Empty : value);
					PropertyChanged = true;
				}
			}
		}

		/// <summary>
		/// Property indicating whether container is a bundle or not.
		/// </summary>
		public bool IsBundle
		{
			get { return false; }
		}

		/// <summary>
		/// Property indicating whether container is a cylinder or not.
		/// </summary>
		public bool IsCylinder
		{
			get { return true;}
		}

		public bool IsIceBin
		{
			get { return false;}
		}

		/// <summary>
		///  Property indicating if cylinder is a mapped from an existing one.
		///  Used for loyal customer cylinders, if it contains data of a different cylinder.
		/// </summary>
		public bool IsMappedFromExistingCylinder
		{
			// This getter throws if MappedFromExistingCylinderBarcode has been set to null,
			// because its setter does not guard against null.
			get { return !mappedFromExistingCylinderBarcode.Equals(String.Empty); }
		}

		/// <summary>
		///  Property for accessing the original barcode of the cylinder, it is mapped from.
		///  Used for loyal customer cylinders, if it contains data of a different cylinder.
		/// </summary>
		public string MappedFromExistingCylinderBarcode
		{
			get { return mappedFromExistingCylinderBarcode; }
			set { mappedFromExistingCylinderBarcode = value; }
		}

		/// <summary>
		/// Property indicating whether cylinder has been assigned to a pallet or not.
		/// </summary>
		public bool IsPalletized
		{
			get { return pallet!= null; }
		}

		/// <summary>
		/// Returns the manufacturing date as a DateTime instead of a string.
		/// </summary>
		public DateTime ManufDateDT
		{
			get
			{
				try 
				{
					return StringUtil.ConvertString2DateTime(ManufDate);
				}
				catch 
				{
					// An empty or unparsable manufacturing date falls back to the current time, so
					// callers cannot tell a missing date from today's date.
					return DateTime.Now;
				}
			}
		}

		/// <summary>
		/// Property providing access to the Fill Counter Property.
		/// </summary>
		public int FillCounter
		{
			get { return cylinderData.FILLCOUNTER; }
			set { cylinderData.FILLCOUNTER = value; }
		}

		/// <summary>
		/// Saves the pallet state in addition to the base undo data. The pallet reference is saved
		/// only when one is assigned, so an earlier saved value remains otherwise.
		/// </summary>
		public override void CloneUndoData ()
		{
			base.CloneUndoData();

			if (palletBarcode != null)
			{
				undoPalletBarcode = palletBarcode;
			}

			if (Pallet != null)
			{
				undoPallet = Pallet;
			}
		}

		/// <summary>
		/// Clears the saved pallet state along with the base undo data.
		/// </summary>
		public override void DeleteUndoData ()
		{
			base.DeleteUndoData ();

			undoPalletBarcode = string.Empty;
			undoPallet = null;
		}

		/// <summary>
		/// Only the base undo data is restored here; the saved pallet values are not applied back.
		/// </summary>
		public override void PerformUndo()
		{
			base.PerformUndo ();
		}

		/// <summary>
		/// This method sets the containerdata to empty, so that the Cylinder
		/// can be used for a disposal process.
		/// </summary>
		public void SetEmpty()
		{
			// The batch and order references are cleared and the status is reset to "01" so that
			// the cylinder can go into a disposal process. BatchNumber is given String.Empty
			// because its setter throws on null.
			BatchNumber = String.Empty;
			BestBeforeDate = String.Empty;
			AufNr = String.Empty;
			PosNr = String.Empty;
			Status = AContainer.Empty;
		}
	}
}
