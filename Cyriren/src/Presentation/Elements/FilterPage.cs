/*
 * Filter page with search and reset buttons in its footer. Its model is created by CreateModel on
 * first read, after which Setup runs SetupDelegate. Assigning a model also runs Setup unless
 * SetModel is told to skip it. UpdateModel runs UpdateModelDelegate. The generic subclass supplies
 * an empty model through CreateEmptyFilterModel and exposes it typed.
 */
using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class FilterPage : FormPage
    {
        private object _model;
        
        internal abstract object CreateModel();

        internal object Model
        {
            get
            {
                // Lazy creation runs Setup but raises no PropertyChanged; only SetModel raises it.
                if (_model == null)
                {
                    _model = CreateModel();
                    Setup();
                }
                return _model;
            }
            set { SetModel(value, false); }
        }

        internal void SetModel(object value, bool skipSetup)
        {
            // The comparison is by reference, so assigning the current object does nothing;
            // assigning null makes the next read create a fresh model.
            if (_model == value)
                return;
            _model = value;
            // With skipSetup the model is replaced without rerunning SetupDelegate, but listeners
            // are still notified.
            if (!skipSetup)
                Setup();
            FirePropertyChanged(nameof(Model));
        }


        internal FilterPage()
        {
            SearchButton = new ActionButton() { Text = "Найти", Style=ButtonStyle.Green };
            FooterActionPanel.Buttons.Add(SearchButton);

            ResetButton = new ActionButton() { Text = "Сбросить", Style = ButtonStyle.Grey };
            FooterActionPanel.Buttons.Add(ResetButton);

            PageHeader.Hide("FilterForm");
        }

        internal ActionButton SearchButton { get; }

        internal ActionButton ResetButton { get; }

        private Action _setupDelegate;

        public Action SetupDelegate
        {
            get { return _setupDelegate; }
            set
            {
                if (_setupDelegate == value)
                    return;
                _setupDelegate = value;
                FirePropertyChanged(nameof(SetupDelegate));
            }
        }

        protected internal virtual void Setup()
        {
            SetupDelegate?.Invoke();
        }

        private Action _updateModelDelegate;

        public Action UpdateModelDelegate
        {
            get { return _updateModelDelegate; }
            set
            {
                if (_updateModelDelegate == value)
                    return;
                _updateModelDelegate = value;
                FirePropertyChanged(nameof(UpdateModelDelegate));
            }
        }

        protected internal virtual void UpdateModel()
        {
            UpdateModelDelegate?.Invoke();
        }
    }

    public abstract class FilterPage<MODEL> : FilterPage
    {
        /// <summary>
        /// The cast throws InvalidCastException if a model of another type was assigned through the
        /// untyped Model.
        /// </summary>
        public new MODEL Model { get { return (MODEL)base.Model; } }

        protected FilterPage()
        {
        }

        protected abstract MODEL CreateEmptyFilterModel();

        internal override object CreateModel()
        {
            return CreateEmptyFilterModel();
        }
    }
}
