/*
 * Lists trade plans from a journal database, filtered by a date range or shown in full, and lets
 * the user create, edit, delete, save or cancel edits to a plan. One JournalEntities context,
 * opened with App.CurrentNotebookConnString, lives as long as the view model and tracks every
 * loaded and added Plan. Changing FromDateTime, ToDateTime or ShowPeriodAll reloads the plans into
 * the same ObservableCollection, and the two date setters adjust each other so the start stays
 * before the end. The edit commands toggle showEditPanel, and _isNewPlan tells SaveTradePlan
 * whether the selected plan must first be added to the context.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using TraderPad.Model;

namespace TraderPad.ViewModel
{
    public class PlanViewModel : ViewModelBase
    {
        #region Properties
        TraderPad.Model.JournalEntities journalEntities;
        /// <summary>
        /// Set only by NewPlan and cleared after a successful save or on cancel; it decides whether
        /// SaveTradePlan calls AddObject.
        /// </summary>
        bool _isNewPlan;

        public PlanViewModel()
        {
            journalEntities = new JournalEntities(App.CurrentNotebookConnString);
            // This must exist before the date properties are set below, because their setters call
            // GetTradePlans, which clears and refills it.
            _tradePlans = new ObservableCollection<TradePlan>();
            _labelList = new ObservableCollection<TPLabel>(journalEntities.TPLabel);
            EditPlanCommand = new RelayCommand(EditPlan);
            NewPlanCommand = new RelayCommand(NewPlan);
            DeletePlanCommand = new RelayCommand(DeleteTradePlan, CanEditTradePlan);
            SavePlanCommand = new RelayCommand(SaveTradePlan);
            CancelEditPlanCommand = new RelayCommand(CancelTradePlanEditing);
            // ToDateTime still holds DateTime.MinValue here, so the FromDateTime setter pushes it
            // to one day later, and each setter queries, so construction loads the list several
            // times. If today is day 1 of a month, the next line makes ToDateTime equal
            // FromDateTime, and its setter moves FromDateTime back one day to the last day of the
            // previous month.
            FromDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            ToDateTime = DateTime.Today;
        }
      
        #region DateStart

        public const string FromDateTimePropertyName = "FromDateTime";
        private DateTime _fromDateTime;

        public DateTime FromDateTime
        {
            get { return _fromDateTime; }
            set
            {
                if (_fromDateTime == value)
                    return;
                _fromDateTime = value;
                // Keeps the end strictly after the new start; for example, From = day 10 with To =
                // day 8 moves To to day 11. The nested ToDateTime setter then finds From before
                // To, so it doesn't push back, and it runs its own query before this one.
                if (ToDateTime <= value)
                    ToDateTime = value.Add(TimeSpan.FromDays(1));
                RaisePropertyChanged(FromDateTimePropertyName);
                GetTradePlans();
            }
        }

        #endregion

        #region DateEnd

        public const string ToDateTimePropertyName = "ToDateTime";
        private DateTime _toDateTime;

        public DateTime ToDateTime
        {
            get { return _toDateTime; }
            set
            {
                if (_toDateTime == value)
                    return;
                _toDateTime = value;

                // ToDateTime already equals value at this point; for example, To = day 5 with From
                // = day 7 moves From to day 4.
                if (FromDateTime >= ToDateTime)
                    FromDateTime = value.Add(TimeSpan.FromDays(-1));
                RaisePropertyChanged(ToDateTimePropertyName);

                GetTradePlans();
            }
        }

        #endregion

        #region ShowPeriodAllPropertyName All

        public const string ShowPeriodAllPropertyName = "ShowPeriodAll";

        private bool _showPeriodAll = false;

        public bool ShowPeriodAll
        {
            get { return _showPeriodAll; }
            set
            {
                if (_showPeriodAll == value)
                    return;
                _showPeriodAll = value;
                RaisePropertyChanged(ShowPeriodAllPropertyName);
                GetTradePlans();
            }
        }

        #endregion

        #region Labels

        public const string LabelListPropertyName = "LabelList";
        private ObservableCollection<TPLabel> _labelList;

        public ObservableCollection<TPLabel> LabelList
        {
            get
            {
                return _labelList;
            }

            set
            {
                if (_labelList == value)
                {
                    return;
                }
                
                _labelList = value;
                RaisePropertyChanged(LabelListPropertyName);
               
            }
        }



        public const string SelectLabelPropertyName = "SelectLabel";
        private TPLabel _selectLabel;

        public TPLabel SelectLabel
        {
            get
            {
                return _selectLabel;
            }

            set
            {
                if (_selectLabel == value)
                {
                    return;
                }

                _selectLabel = value;
                RaisePropertyChanged(SelectLabelPropertyName);
            }
        }



        #endregion Labels

        #region TradePlans



        public const string SelectTradePlanPropertyName = "SelectTradePlan";
        private TradePlan _selectTradePlan;

        public TradePlan SelectTradePlan
        {
            get
            {
                return _selectTradePlan;
            }

            set
            {
                if (_selectTradePlan == value)
                {
                    return;
                }

                _selectTradePlan = value;
                RaisePropertyChanged(SelectTradePlanPropertyName);
              
            }
        }



        public const string showEditPanelPropertyName = "showEditPanel";

        private bool _showEditPanel = false;

        public bool showEditPanel
        {
            get { return _showEditPanel; }
            set
            {
                if (_showEditPanel == value)
                    return;
                _showEditPanel = value;
                RaisePropertyChanged(showEditPanelPropertyName);
            }
        }

        public const string TradePlanListPropertyName = "TradePlanList";
        private ObservableCollection<TradePlan> _tradePlans;

        public ObservableCollection<TradePlan> TradePlanList
        {
            get
            {
                return _tradePlans;
            }

            set
            {
                if (_tradePlans == value)
                {
                    return;
                }

                _tradePlans = value;
                RaisePropertyChanged(TradePlanListPropertyName);
            }
        }

        private void GetTradePlans()
        {
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;

            // The end bound is one day after ToDateTime and inclusive, so with To at midnight of
            // day 10, every plan through midnight of day 11 is listed, which covers all of day 10.
            var tempToDateTime = ToDateTime.Add(TimeSpan.FromDays(1));
            var t =
            ShowPeriodAll ? journalEntities.Plan.Include("Label").Select(p => p) :
            journalEntities.Plan.Include("Label").Where(p => p.DateTime >= FromDateTime && p.DateTime <= tempToDateTime);
            // Refilling the existing collection keeps bound controls attached to the same
            // instance; each Plan gets a new TradePlan wrapper, so the previous wrappers,
            // including SelectTradePlan, are no longer in the list.
            _tradePlans.Clear();
            foreach (var plan in t)
            {
                _tradePlans.Add(new TradePlan(plan));
            }
            RaisePropertyChanged(TradePlanListPropertyName);
        }
       
       




        #endregion TradePlans

        #endregion // Properties

        #region EDIT COMMANDS
        public RelayCommand EditPlanCommand { get; private set; }
        public RelayCommand NewPlanCommand { get; private set; }
        public RelayCommand DeletePlanCommand { get; private set; }
        public RelayCommand SavePlanCommand { get; private set; }
        public RelayCommand CancelEditPlanCommand { get; private set; }

        private void EditPlan()
        {
            // With nothing selected, a TradePlan wrapping a fresh Plan becomes the selection;
            // _isNewPlan keeps whatever value it had.
            if (SelectTradePlan == null) SelectTradePlan = new TradePlan(new Plan());
            showEditPanel = true;
        }

        private void NewPlan()
        {
            TradePlan plan = new TradePlan(new Plan());
            plan.DateTime = DateTime.Now;
            SelectTradePlan = plan;
            showEditPanel = true;
            // Until a save or cancel, the new plan exists only in memory and does not appear in
            // TradePlanList.
            _isNewPlan = true;
        }

        private void SaveTradePlan()
        {
            try
            {
                // Loaded plans are already tracked by the context, so only a new one needs
                // AddObject under the "Plan" entity set; AcceptAllChangesAfterSave then marks
                // every saved entry unchanged.
                if (_isNewPlan) journalEntities.AddObject("Plan", SelectTradePlan.TheTradePlan);
                journalEntities.SaveChanges(System.Data.Objects.SaveOptions.AcceptAllChangesAfterSave);

                _isNewPlan = false;
                GetTradePlans();
            }
            catch (Exception ex)
            {
                // When there is an inner exception, it is rethrown in place of the wrapper; in
                // either case the edit panel stays open and _isNewPlan stays set, because the line
                // after the try is never reached.
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
            showEditPanel = false;
        }

        private void DeleteTradePlan()
        {
            if (SelectTradePlan == null) return;
            journalEntities.DeleteObject(SelectTradePlan.TheTradePlan);
            journalEntities.SaveChanges();
            GetTradePlans();
        }
 

        private bool CanEditTradePlan()
        {
            return (SelectTradePlan != null);
        }

     

      

        private void CancelTradePlanEditing()
        {
            _isNewPlan = false;
            showEditPanel = false;
            // StoreWins overwrites edited values of the loaded Plan entities with the database
            // values, which undoes any unsaved edits.
            journalEntities.Refresh(System.Data.Objects.RefreshMode.StoreWins,
                journalEntities.Plan);
            // What was added and not saved is dropped, not accepted.
            foreach (var added in journalEntities.ObjectStateManager.GetObjectStateEntries(EntityState.Added).Where(e => !e.IsRelationship).ToList())
                journalEntities.Detach(added.Entity);
            // The Added entries are detached over a ToList copy, so the state manager is not
            // enumerated while it changes; everything left is then marked unchanged and the list
            // is reloaded.
            journalEntities.AcceptAllChanges();
            GetTradePlans();
        }
        #endregion // EDIT COMMANDS
    }
}
