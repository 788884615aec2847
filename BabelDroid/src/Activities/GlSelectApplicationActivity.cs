/*
 * Runs a menu screen of buttons, one per kind of work the user can start, and implements
 * IGlSelectApplicationView so outside logic can drive it. OnCreate inflates the layout and
 * attaches a private Click handler to each button. Each handler passes the delegate currently
 * stored in its field to PerformButtonClicked. The public properties let the controlling logic set
 * those delegates, push button captions, and show or hide buttons per the user's allowed
 * transactions through SetUserTransactions. The caption setters and SetUserTransactions address
 * buttons by id, so they only reach the buttons after OnCreate has set the layout.
 */
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using Vallalor.Babel.Transaction;
using System;
using Vallalor.Babel.View;
using Android.Content.PM;

namespace Vallalor.Babel.Droid.Activities
{
	/// <summary>
	/// Listing these configuration changes keeps Android from destroying and recreating the
	/// activity on rotation or keyboard changes, so OnCreate runs once and the delegates set by the
	/// controlling logic stay in place.
	/// </summary>
	[Activity(Label = "select application", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	public class GlSelectApplicationActivity : AActivity, IGlSelectApplicationView
	{
		#region fields: delegates
		/// <summary>
		/// Each field starts as null until the controlling logic assigns a handler through the
		/// matching property. Taps are passed through PerformButtonClicked, so the handler that
		/// runs is whatever is stored at the time of the tap.
		/// </summary>
		private ButtonClicked exitButtonClicked = null;
		private ButtonClicked masterDataButtonClicked = null;
		private ButtonClicked palletizeButtonClicked = null;
		private ButtonClicked fillBottlesButtonClicked = null;
		private ButtonClicked checkFillingButtonClicked = null;
		private ButtonClicked fillMassProductButtonClicked = null;
		private ButtonClicked pickBottlesButtonClicked = null;
		private ButtonClicked onlineDeliveryButtonClicked = null;
		private ButtonClicked testingButtonClicked = null;
		private ButtonClicked analyseButtonClicked = null;
		private ButtonClicked loadVehicleButtonClicked = null;
		private ButtonClicked unloadCheckButtonClicked = null;
		/// <summary>
		/// Read by tollManufacturing_Click, which OnCreate attaches to btTollManufacturing. The
		/// field and its property spell the word as Manufactoring, while the handler, button id and
		/// caption property spell it Manufacturing.
		/// </summary>
		private ButtonClicked tollManufactoringButtonClicked = null;
		private ButtonClicked sortingReturnClaimsButtonClicked = null;
		private ButtonClicked sortingMoveFromBlockedButtonClicked = null;
		private ButtonClicked sortingMoveToStorageLocButtonClicked = null;
		private ButtonClicked sortingChangeEmptyProductButtonClicked = null;
		private ButtonClicked sortingAreaButtonClicked = null;
		private ButtonClicked inventoryButtonClicked = null;
		private ButtonClicked containerServicesButtonClicked = null;
		private ButtonClicked rededicateProductButtonClicked = null;
		/// <summary>
		/// Stored and returned by CalibrationButtonClicked. The OnCreate wiring attaches no handler
		/// that passes this field to PerformButtonClicked.
		/// </summary>
		private ButtonClicked calibrationButtonClicked = null;
		private ButtonClicked containerListButtonClicked = null;
		private ButtonClicked scrapGasButtonClicked = null;
		private ButtonClicked reprintBatchLabelButtonClicked = null;
		private ButtonClicked reduceContentButtonClicked = null;
		private ButtonClicked containerReturnPlantButtonClicked = null;
		private ButtonClicked toBlockedStockButtonClicked = null;
		/// <summary>
		/// Read by toClaimedStock_Click. OnCreate attaches that handler to btToBlockedStock2, not
		/// to a button id that names claimed stock.
		/// </summary>
		private ButtonClicked toClaimedStockButtonClicked = null;
		private ButtonClicked scrapContainerButtonClicked = null;
		private ButtonClicked packagingReleaseButtonClicked = null;
		private ButtonClicked limsButtonClicked = null;
		#endregion

		/// <summary>
		/// Handlers are attached once, after the layout is inflated. FindViewById returns nothing
		/// for ids outside glselectapplication, so every id wired here must exist in that layout.
		/// </summary>
		protected override void OnCreate(Bundle savedInstanceState)
		{
			// Android requires the base OnCreate to run before the subclass uses the activity. If
			// it were skipped, the platform would raise an exception when the activity starts.
			base.OnCreate(savedInstanceState);

			// The layout must be set before any FindViewById call below, or the lookups find no
			// buttons.
			SetContentView(Resource.Layout.glselectapplication);

			// Each line chains a lookup and a subscription. If the lookup yields null, the +=
			// throws a NullReferenceException and the buttons after it stay unwired. Each += adds
			// one subscription, so wiring the same button twice would run its handler twice per
			// tap.
			FindViewById<Button>(Resource.Id.btMasterData).Click += masterData_Click;
			FindViewById<Button>(Resource.Id.btPalletize).Click += palletize_Click;
			FindViewById<Button>(Resource.Id.btFillBottles).Click += fillBottles_Click;
			FindViewById<Button>(Resource.Id.btCheckFilling).Click += checkFilling_Click;
			FindViewById<Button>(Resource.Id.btFillMassProduct).Click += fillMassProduct_Click;
			FindViewById<Button>(Resource.Id.btAnalyse).Click += analyse_Click;
			FindViewById<Button>(Resource.Id.btTollManufacturing).Click += tollManufacturing_Click;
			FindViewById<Button>(Resource.Id.btOnlineDelivery).Click += onlineDelivery_Click;
			FindViewById<Button>(Resource.Id.btPickBottles).Click += pickBottles_Click;
			FindViewById<Button>(Resource.Id.btLoadVehicle).Click += loadVehicle_Click;
			FindViewById<Button>(Resource.Id.btUnloadCheck).Click += unloadCheck_Click;
			FindViewById<Button>(Resource.Id.btSortReturnClaims).Click += sortReturnClaims_Click;
			FindViewById<Button>(Resource.Id.btSortMoveFromBlocked).Click += sortMoveFromBlocked_Click;
			FindViewById<Button>(Resource.Id.btSortMoveToStLoc).Click += sortMoveToStLoc_Click;
			FindViewById<Button>(Resource.Id.btSortChangeEmptyProd).Click += sortChangeEmptyProd_Click;
			FindViewById<Button>(Resource.Id.btRededicateProduct).Click += rededicateProduct_Click;
			// The order of wiring has no effect on behaviour. Each button gets its own handler,
			// and the handlers share no state beyond reading their own field.
			FindViewById<Button>(Resource.Id.btScrapGas).Click += scrapGas_Click;
			// btToBlockedStock2 is the "to claimed stock" button, so it runs
			// toClaimedStockButtonClicked.
			FindViewById<Button>(Resource.Id.btToBlockedStock).Click += toBlockedStock_Click;
			FindViewById<Button>(Resource.Id.btToBlockedStock2).Click += toClaimedStock_Click;
			FindViewById<Button>(Resource.Id.btScrapContainer).Click += scrapContainer_Click;
			FindViewById<Button>(Resource.Id.btContainerList).Click += containerList_Click;
			FindViewById<Button>(Resource.Id.btContainerServices).Click += containerServices_Click;
			FindViewById<Button>(Resource.Id.btInventory).Click += inventory_Click;
			FindViewById<Button>(Resource.Id.btContainerReturnPlant).Click += containerReturnPlant_Click;
			FindViewById<Button>(Resource.Id.btReprintBatchLabel).Click += reprintBatchLabel_Click;
			FindViewById<Button>(Resource.Id.btReleasePackaging).Click += releasePackaging_Click;
			FindViewById<Button>(Resource.Id.btTesting).Click += testing_Click;
			FindViewById<Button>(Resource.Id.btSortingArea).Click += sortingArea_Click;
			FindViewById<Button>(Resource.Id.btReduceContent).Click += reduceContent_Click;
			// The handler name starts with a capital letter, unlike the others, but it behaves
			// like them and passes limsButtonClicked.
			FindViewById<Button>(Resource.Id.btLims).Click += Lims_Click;
		}

		#region IGlSelectApplicationView members
		/// <summary>
		/// The properties below only store or return the delegate. Assigning a new one replaces the
		/// old one and does not chain it, and assigning null clears it.
		/// </summary>
		public ButtonClicked ExitButtonClicked
		{
			// Exit is stored like the others, but exit_Click reads it through this property rather
			// than through the field.
			get { return exitButtonClicked; }
			set { exitButtonClicked = value; }
		}

		public ButtonClicked MasterDataButtonClicked
		{
			get { return masterDataButtonClicked; }
			set { masterDataButtonClicked = value; }
		}

		public ButtonClicked PalletizeButtonClicked
		{
			get { return palletizeButtonClicked; }
			set { palletizeButtonClicked = value; }
		}

		public ButtonClicked FillBottlesButtonClicked
		{
			get { return fillBottlesButtonClicked; }
			set { fillBottlesButtonClicked = value; }
		}

		public ButtonClicked CheckFillingButtonClicked
		{
			get { return checkFillingButtonClicked; }
			set { checkFillingButtonClicked = value; }
		}

		public ButtonClicked FillMassProductButtonClicked
		{
			get { return fillMassProductButtonClicked; }
			set { fillMassProductButtonClicked = value; }
		}

		public ButtonClicked PickBottlesButtonClicked
		{
			get { return pickBottlesButtonClicked; }
			set { pickBottlesButtonClicked = value; }
		}

		public ButtonClicked OnlineDeliveryButtonClicked
		{
			get { return onlineDeliveryButtonClicked; }
			set { onlineDeliveryButtonClicked = value; }
		}

		public ButtonClicked TestingButtonClicked
		{
			get { return testingButtonClicked; }
			set { testingButtonClicked = value; }
		}

		public ButtonClicked AnalyseButtonClicked
		{
			get { return analyseButtonClicked; }
			set { analyseButtonClicked = value; }
		}

		public ButtonClicked LoadVehicleButtonClicked
		{
			get { return loadVehicleButtonClicked; }
			set { loadVehicleButtonClicked = value; }
		}

		public ButtonClicked UnloadCheckButtonClicked
		{
			get { return unloadCheckButtonClicked; }
			set { unloadCheckButtonClicked = value; }
		}

		/// <summary>
		/// This property name keeps the Manufactoring spelling of its field. The caption property
		/// for the same button is TollManufacturingButtonText.
		/// </summary>
		public ButtonClicked TollManufactoringButtonClicked
		{
			get { return tollManufactoringButtonClicked; }
			set { tollManufactoringButtonClicked = value; }
		}

		/// <summary>
		/// These four expression-bodied properties behave exactly like the block-bodied ones around
		/// them. They only read or overwrite their backing field.
		/// </summary>
		public ButtonClicked SortingReturnClaimsButtonClicked { get => sortingReturnClaimsButtonClicked; set => sortingReturnClaimsButtonClicked = value; }
		public ButtonClicked SortingMoveFromBlockedButtonClicked { get => sortingMoveFromBlockedButtonClicked; set => sortingMoveFromBlockedButtonClicked = value; }
		public ButtonClicked SortingMoveToStorageLocButtonClicked { get => sortingMoveToStorageLocButtonClicked; set => sortingMoveToStorageLocButtonClicked = value; }
		public ButtonClicked SortingChangeEmptyProductButtonClicked { get => sortingChangeEmptyProductButtonClicked; set => sortingChangeEmptyProductButtonClicked = value; }

		/// <summary>
		/// Sorting area has its own delegate, separate from the four sorting steps above, and is
		/// tied to btSortingArea.
		/// </summary>
		public ButtonClicked SortingAreaButtonClicked
		{
			get { return sortingAreaButtonClicked; }
			set { sortingAreaButtonClicked = value; }
		}

		public ButtonClicked InventoryButtonClicked
		{
			get { return inventoryButtonClicked; }
			set {inventoryButtonClicked=value; }
		}

		public ButtonClicked ContainerServicesButtonClicked
		{
			get { return containerServicesButtonClicked; }
			set { containerServicesButtonClicked = value; }
		}

		public ButtonClicked RededicateProductButtonClicked
		{
			get { return rededicateProductButtonClicked; }
			set { rededicateProductButtonClicked = value; }
		}

		/// <summary>
		/// The value set here is only kept in calibrationButtonClicked, which is read by no wired
		/// handler.
		/// </summary>
		public ButtonClicked CalibrationButtonClicked
		{
			get { return calibrationButtonClicked; }
			set { calibrationButtonClicked = value; }
		}

		public ButtonClicked ContainerListButtonClicked
		{
			get { return containerListButtonClicked; }
			set { containerListButtonClicked = value; }
		}

		public ButtonClicked ScrapGasButtonClicked
		{
			get { return scrapGasButtonClicked; }
			set { scrapGasButtonClicked = value; }
		}

		public ButtonClicked ReprintBatchLabelButtonClicked
		{
			get { return reprintBatchLabelButtonClicked; }
			set { reprintBatchLabelButtonClicked = value; }
		}

		public ButtonClicked ReduceContentButtonClicked
		{
			get { return reduceContentButtonClicked; }
			set { reduceContentButtonClicked = value; }
		}

		public ButtonClicked ContainerReturnPlantButtonClicked
		{
			get { return containerReturnPlantButtonClicked; }
			set { containerReturnPlantButtonClicked = value; }
		}

		public ButtonClicked ToBlockedStockButtonClicked
		{
			get { return toBlockedStockButtonClicked; }
			set { toBlockedStockButtonClicked = value; }
		}

		public ButtonClicked ToClaimedStockButtonClicked
		{
			get { return toClaimedStockButtonClicked; }
			set { toClaimedStockButtonClicked = value; }
		}

		public ButtonClicked ScrapContainerButtonClicked
		{
			get { return scrapContainerButtonClicked; }
			set { scrapContainerButtonClicked = value; }
		}

		public ButtonClicked PackagingReleaseButtonClicked
		{
			get { return packagingReleaseButtonClicked; }
			set { packagingReleaseButtonClicked = value; }
		}

		public ButtonClicked LimsButtonClicked
		{
			get { return limsButtonClicked; }
			set { limsButtonClicked = value; }
		}
		#endregion

		#region button clicked events
		/// <summary>
		/// Each handler reads its field at tap time, so a delegate assigned after OnCreate still
		/// takes effect without rewiring the button.
		/// </summary>
		private void pickBottles_Click(object sender, EventArgs e)
		{
			// The sender and event arguments are ignored. Which delegate runs is fixed only by
			// which handler OnCreate attached to the button.
			PerformButtonClicked(pickBottlesButtonClicked);
		}

		private void fillBottles_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(fillBottlesButtonClicked);
		}

		private void checkFilling_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(checkFillingButtonClicked);
		}

		private void fillMassProduct_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(fillMassProductButtonClicked);
		}

		private void palletize_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(palletizeButtonClicked);
		}

		private void masterData_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(masterDataButtonClicked);
		}

		private void exit_Click(object sender, EventArgs e)
		{
			// The null check keeps a tap from starting a task when no exit handler has been set.
			if (ExitButtonClicked != null) 
			{
				// Task.Factory.StartNew queues the lambda to the thread pool. The tap handler
				// returns at once, and the exit delegate and both hourglass calls run off the UI
				// thread. The returned task is not kept or awaited.
				Task.Factory.StartNew(() =>
				{
					// The hourglass is turned on before the exit delegate runs and turned off
					// after it returns, so it spans the whole call.
					DisplayHourGlass(true);
					ExitButtonClicked();
				    DisplayHourGlass(false);
				});
			}
		}

	    private void testing_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(testingButtonClicked);
		}

		private void analyse_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(analyseButtonClicked);
		}

		private void onlineDelivery_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(onlineDeliveryButtonClicked);
		}

		private void loadVehicle_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(loadVehicleButtonClicked);
		}

		private void unloadCheck_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(unloadCheckButtonClicked);
		}

		private void tollManufacturing_Click(object sender, EventArgs e)
		{
			// The handler spelled with Manufacturing passes the field spelled with Manufactoring.
			// Both refer to the same toll-manufacturing action.
			PerformButtonClicked(tollManufactoringButtonClicked);
		}

		private void sortChangeEmptyProd_Click(object sender, EventArgs e)
		{
			// The sorting handlers take their names from the shortened button ids and pass the
			// fields with the longer names. For example, sortChangeEmptyProd_Click passes
			// sortingChangeEmptyProductButtonClicked, and sortMoveToStLoc_Click passes
			// sortingMoveToStorageLocButtonClicked.
			PerformButtonClicked(sortingChangeEmptyProductButtonClicked);
		}

		private void sortMoveToStLoc_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(sortingMoveToStorageLocButtonClicked);
		}

		private void sortMoveFromBlocked_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(sortingMoveFromBlockedButtonClicked);
		}

		private void sortReturnClaims_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(sortingReturnClaimsButtonClicked);
		}

		private void inventory_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(inventoryButtonClicked);
		}

		private void containerServices_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(containerServicesButtonClicked);
		}

		private void rededicateProduct_Click(object sender, EventArgs e)
		{
			// Wired to btRededicateProduct. Its caption comes from ChangeProductButtonText, but
			// its delegate comes from RededicateProductButtonClicked.
			PerformButtonClicked(rededicateProductButtonClicked);
		}

		private void sortingArea_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(sortingAreaButtonClicked);
		}

		private void calibration_Click(object sender, EventArgs e)
		{
		}

		private void containerList_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(containerListButtonClicked);
		}

		private void scrapGas_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(scrapGasButtonClicked);
		}

		private void reprintBatchLabel_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(reprintBatchLabelButtonClicked);
		}

		private void reduceContent_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(reduceContentButtonClicked);
		}

		private void containerReturnPlant_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(containerReturnPlantButtonClicked);
		}

		private void toBlockedStock_Click(object sender, EventArgs e)
		{
			// Wired to btToBlockedStock, whose visibility follows the quarantine transaction in
			// SetUserTransactions.
			PerformButtonClicked(toBlockedStockButtonClicked);
		}

		private void toClaimedStock_Click(object sender, EventArgs e)
		{
			// Wired to btToBlockedStock2. Its caption comes from ToClaimedStockButtonText and its
			// visibility from the claims transaction.
			PerformButtonClicked(toClaimedStockButtonClicked);
		}

		private void scrapContainer_Click(object sender, EventArgs e)
		{
			PerformButtonClicked(scrapContainerButtonClicked);
		}

		private void releasePackaging_Click(object sender, EventArgs e)
		{
			// The words are reversed from handler to field. releasePackaging_Click passes
			// packagingReleaseButtonClicked, and the button id is btReleasePackaging.
			PerformButtonClicked(packagingReleaseButtonClicked);
		}

		private void Lims_Click(object sender, EventArgs e)
		{
			// LIMS uses the same pass-through as the other handlers. Its button is shown only when
			// the lims transaction is valid.
			PerformButtonClicked(limsButtonClicked);
		}
		#endregion

		#region IGlSelectApplicationView members
		/// <summary>
		/// The caption setters are write-only, because the controlling logic only pushes text to
		/// the view. Each one writes to the button whose id it names.
		/// </summary>
		public string AnalyseButtonText
		{
			// Each setter passes the button id and the new caption to SetTextViewValue. Nothing is
			// stored here, so reading a caption back is not possible through this view.
			set { SetTextViewValue(Resource.Id.btAnalyse, value); }
		}

		/// <summary>
		/// This setter discards the value. No button in OnCreate is tied to calibration.
		/// </summary>
		public string CalibrationButtonText
		{
			set { }
		}

		/// <summary>
		/// The rededicate-product button takes its caption from ChangeProductButtonText, so the
		/// property name and the button id differ.
		/// </summary>
		public string ChangeProductButtonText
		{
			set { SetTextViewValue(Resource.Id.btRededicateProduct, value); }
		}

		public string ContainerListButtonText
		{
			set { SetTextViewValue(Resource.Id.btContainerList, value); }
		}

		/// <summary>
		/// The property name drops the word Button, but the target is the btContainerReturnPlant
		/// button.
		/// </summary>
		public string ContainerReturnPlantText
		{
			set { SetTextViewValue(Resource.Id.btContainerReturnPlant, value); }
		}

		public string ContainerServicesButtonText
		{
			// Writes to btContainerServices. Its visibility follows containerSearch, so the
			// caption and the gating transaction have different names.
			set { SetTextViewValue(Resource.Id.btContainerServices, value); }
		}

		/// <summary>
		/// This setter discards the value. No button in OnCreate is tied to exit.
		/// </summary>
		public string ExitButtonText
		{
			set { }
		}

		public string FillBottlesButtonText
		{
			set { SetTextViewValue(Resource.Id.btFillBottles, value); }
		}

		public string CheckFillingButtonText
		{
			set { SetTextViewValue(Resource.Id.btCheckFilling, value); }
		}

		public string FillMassProductButtonText
		{
			set { SetTextViewValue(Resource.Id.btFillMassProduct, value); }
		}

		public string InventoryButtonText
		{
			set { SetTextViewValue(Resource.Id.btInventory, value); }
		}

		public string LoadVehicleButtonText
		{
			set { SetTextViewValue(Resource.Id.btLoadVehicle, value); }
		}

		public string MasterDataButtonText
		{
			set { SetTextViewValue(Resource.Id.btMasterData, value); }
		}

		public string OnlineDeliveryButtonText
		{
			set { SetTextViewValue(Resource.Id.btOnlineDelivery, value); }
		}

		/// <summary>
		/// The property spells Palletise while the button id is btPalletize. Both refer to the same
		/// button.
		/// </summary>
		public string PalletiseButtonText
		{
			set { SetTextViewValue(Resource.Id.btPalletize, value); }
		}

		public string PickBottlesButtonText
		{
			set { SetTextViewValue(Resource.Id.btPickBottles, value); }
		}

		public string ReduceContentButtonText
		{
			set { SetTextViewValue(Resource.Id.btReduceContent, value); }
		}

		public string ReprintBatchLabelButtonText
		{
			set { SetTextViewValue(Resource.Id.btReprintBatchLabel, value); }
		}

		public string ScrapContainerButtonText
		{
			set { SetTextViewValue(Resource.Id.btScrapContainer, value); }
		}

		public string ScrapGasButtonText
		{
			set { SetTextViewValue(Resource.Id.btScrapGas, value); }
		}

		public string SortingAreaButtonText
		{
			set { SetTextViewValue(Resource.Id.btSortingArea, value); }
		}

		/// <summary>
		/// These four expression-bodied setters target the same shortened ids as the sorting Click
		/// wiring. For example, SortingMoveToStorageLocButtonText writes to btSortMoveToStLoc.
		/// </summary>
		public string SortingReturnClaimsButtonText { set => SetTextViewValue(Resource.Id.btSortReturnClaims, value); }
		public string SortingMoveFromBlockedButtonText { set => SetTextViewValue(Resource.Id.btSortMoveFromBlocked, value); }
		public string SortingMoveToStorageLocButtonText { set => SetTextViewValue(Resource.Id.btSortMoveToStLoc, value); }
		public string SortingChangeEmptyProductButtonText { set => SetTextViewValue(Resource.Id.btSortChangeEmptyProd, value); }

		public string TestingButtonText
		{
			set { SetTextViewValue(Resource.Id.btTesting, value); }
		}

		public string ToBlockedStockButtonText
		{
			// Writes to btToBlockedStock, the button tied to quarantine. The claimed-stock button
			// is btToBlockedStock2.
			set { SetTextViewValue(Resource.Id.btToBlockedStock, value); }
		}

		/// <summary>
		/// This caption goes to btToBlockedStock2, the same button whose visibility follows the
		/// claims transaction.
		/// </summary>
		public string ToClaimedStockButtonText
		{
			set { SetTextViewValue(Resource.Id.btToBlockedStock2, value); }
		}

		public string TollManufacturingButtonText
		{
			set { SetTextViewValue(Resource.Id.btTollManufacturing, value); }
		}

		public string UnloadCheckButtonText
		{
			set { SetTextViewValue(Resource.Id.btUnloadCheck, value); }
		}

		public string PackagingReleaseButtonText
		{
			set { SetTextViewValue(Resource.Id.btReleasePackaging, value); }
		}

		public string LimsButtonText
		{
			// The last caption setter. Any setter whose id is absent from the layout has no button
			// to write to.
			set { SetTextViewValue(Resource.Id.btLims, value); }
		}

		/// <summary>
		/// Nothing on this screen holds input focus, so there is nothing to store.
		/// </summary>
		public void StoreInputFocus()
		{
		}

		/// <summary>
		/// Shows or hides each button according to the user's allowed transactions. It must run
		/// after OnCreate has set the layout, because it addresses the buttons by id. It calls ut
		/// without a null check, so ut must not be null.
		/// </summary>
		public void SetUserTransactions(UserTransactions ut)
		{
	        // Each line asks ut for one transaction and passes the result with one button id, so a
	        // later call with a different ut re-evaluates every button listed here. For example,
	        // if ut grants containerMovement but not containerMovementPlant, btScrapContainer and
	        // btTesting get true and btContainerReturnPlant gets false. No line here covers
	        // calibration or exit.
	        SetViewVisibility(Resource.Id.btAnalyse, ut.IsValidTransaction(Transactions.analyse));
			SetViewVisibility(Resource.Id.btContainerList, ut.IsValidTransaction(Transactions.containerList));
			// The container services button is gated by containerSearch, not by a transaction
			// named after services.
			SetViewVisibility(Resource.Id.btContainerServices, ut.IsValidTransaction(Transactions.containerSearch));
			// Fill bottles and check filling share the produceProducts transaction, so they are
			// always shown or hidden together.
			SetViewVisibility(Resource.Id.btFillBottles, ut.IsValidTransaction(Transactions.produceProducts));
		    SetViewVisibility(Resource.Id.btCheckFilling, ut.IsValidTransaction(Transactions.produceProducts));
            // Filling mass product is gated by batchCookingAtBreweryUnit, independent of
            // produceProducts above.
            SetViewVisibility(Resource.Id.btFillMassProduct, ut.IsValidTransaction(Transactions.batchCookingAtBreweryUnit));
		    SetViewVisibility(Resource.Id.btInventory, ut.IsValidTransaction(Transactions.inventory));
			// Load vehicle follows loading, while unload check further down follows unloading. The
			// user may see one without the other.
			SetViewVisibility(Resource.Id.btLoadVehicle, ut.IsValidTransaction(Transactions.loading));
			SetViewVisibility(Resource.Id.btMasterData, ut.IsValidTransaction(Transactions.masterdata));
			SetViewVisibility(Resource.Id.btOnlineDelivery, ut.IsValidTransaction(Transactions.onlineDelivery));
			SetViewVisibility(Resource.Id.btPalletize, ut.IsValidTransaction(Transactions.palletize));
			SetViewVisibility(Resource.Id.btPickBottles, ut.IsValidTransaction(Transactions.pickBottle));
			// Rededicate product follows rededicateProductTara. The same button takes its caption
			// from ChangeProductButtonText.
			SetViewVisibility(Resource.Id.btRededicateProduct, ut.IsValidTransaction(Transactions.rededicateProductTara));
			SetViewVisibility(Resource.Id.btReduceContent, ut.IsValidTransaction(Transactions.reduceContent));
	        SetViewVisibility(Resource.Id.btReleasePackaging, ut.IsValidTransaction(Transactions.releasePackaging));
            // Reprint batch label is gated by reprintLabelHuManagement, a transaction whose name
            // differs from the button's.
            SetViewVisibility(Resource.Id.btReprintBatchLabel, ut.IsValidTransaction(Transactions.reprintLabelHuManagement));
			// Return to plant is gated by containerMovementPlant, a separate transaction from
			// containerMovement.
			SetViewVisibility(Resource.Id.btContainerReturnPlant, ut.IsValidTransaction(Transactions.containerMovementPlant));
			// Scrap container and testing are both gated by containerMovement, so granting that
			// one transaction reveals both buttons.
			SetViewVisibility(Resource.Id.btScrapContainer, ut.IsValidTransaction(Transactions.containerMovement));
			// Scrap gas follows switchOff, separate from the containerMovement transaction that
			// gates scrap container.
			SetViewVisibility(Resource.Id.btScrapGas, ut.IsValidTransaction(Transactions.switchOff));
			// The sorting buttons each follow their own transaction, so the user sees only the
			// sorting steps they are allowed to do.
			SetViewVisibility(Resource.Id.btSortReturnClaims, ut.IsValidTransaction(Transactions.claimsPic));
			// Each sorting step maps to its own transaction. claimsPic gates return claims,
			// frozenstockPic gates move from blocked, warehousePic gates move to storage location,
			// and emptiesPic gates change empty product.
			SetViewVisibility(Resource.Id.btSortMoveFromBlocked, ut.IsValidTransaction(Transactions.frozenstockPic));
			SetViewVisibility(Resource.Id.btSortMoveToStLoc, ut.IsValidTransaction(Transactions.warehousePic));
			SetViewVisibility(Resource.Id.btSortChangeEmptyProd, ut.IsValidTransaction(Transactions.emptiesPic));
			// The general sorting area button has its own sortingPic transaction, so it can appear
			// with none of the four sorting steps.
			SetViewVisibility(Resource.Id.btSortingArea, ut.IsValidTransaction(Transactions.sortingPic));
			// Testing reuses containerMovement, the same transaction checked for btScrapContainer
			// above. Changing it here alone would split the two buttons.
			SetViewVisibility(Resource.Id.btTesting, ut.IsValidTransaction(Transactions.containerMovement));
	        // The two blocked-stock buttons use different transactions. btToBlockedStock follows
	        // quarantine and btToBlockedStock2 follows claims, so either can appear without the
	        // other.
	        SetViewVisibility(Resource.Id.btToBlockedStock, ut.IsValidTransaction(Transactions.quarantine));
			SetViewVisibility(Resource.Id.btToBlockedStock2, ut.IsValidTransaction(Transactions.claims));
			// Toll manufacturing follows prodCost.
			SetViewVisibility(Resource.Id.btTollManufacturing, ut.IsValidTransaction(Transactions.prodCost));
		    SetViewVisibility(Resource.Id.btUnloadCheck, ut.IsValidTransaction(Transactions.unloading));
            // The lims transaction alone decides whether btLims is shown. No other button depends
            // on it.
            SetViewVisibility(Resource.Id.btLims, ut.IsValidTransaction(Transactions.lims));
		}
		#endregion

	}
}
