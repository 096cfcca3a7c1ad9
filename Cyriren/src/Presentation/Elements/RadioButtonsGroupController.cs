/*
 * Keeps a radio button group's child buttons in step with its Items, Value and Visibility, with
 * one button per item. A change to Items rebuilds the button list, and a map from item to button
 * lets items that are still present keep their old buttons. Changes to Value and Visibility push
 * selection and enabled state down to the buttons. A button becoming selected writes its item back
 * to Value. The _setup flag breaks the loop between these two directions, and Finish detaches the
 * button handlers that the refresh attached.
 */
using Cyriren.Presentation.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
    internal class RadioButtonsGroupController
        : Controller<RadioButtonsGroup>
    {
        /// <summary>
        /// Items rebuild the buttons; Value and Visibility only update selection and enabled state.
        /// </summary>
        protected override void Start()
        {
            InvokeAndTrack(() => Element.Items, RefreshRadioButtons);
            Track(() => Element.Value, SetupRadioButtons);
            Track(() => Element.Visibility, SetupRadioButtons);
        }

        protected override void Finish()
        {
            foreach (var radioButton in _radioButtons)
            {
                radioButton.PropertyChanged -= OnRadioButtonPropertyChanged;
            }

            _radioButtonsMap.Clear();
            _radioButtons.Clear();

            base.Finish();
        }

        /// <summary>
        /// Existing buttons are reused for items that are already mapped, so their state survives a
        /// refresh; handlers are detached first so none are attached twice.
        /// </summary>
        private void RefreshRadioButtons()
        {
            foreach (var radioButton in _radioButtons)
            {
                radioButton.PropertyChanged -= OnRadioButtonPropertyChanged;
            }

            // The list is rebuilt in Items order, so after the loop index i of _radioButtons
            // matches Items[i]; SetupValue relies on this to turn a button back into its item.
            _radioButtons.Clear();

            for (int i = 0; i < Element.Items.Count; i++)
            {
                var item = Element.Items[i];

                var radioButton = GetOrCreateRadioButton(item);

                _radioButtons.Add(radioButton);

                radioButton.PropertyChanged += OnRadioButtonPropertyChanged;
            }

            Element.RadioButtons.ReplaceBy(_radioButtons);

            // The map is rebuilt from scratch after the list, so buttons for items no longer in
            // Items drop out and are not reused by a later refresh.
            _radioButtonsMap.Clear();

            for (int i = 0; i < _radioButtons.Count; i++)
            {
                var item = Element.Items[i];
                var button = _radioButtons[i];

                _radioButtonsMap[item] = button;
            }

            SetupRadioButtons();
        }

        /// <summary>
        /// The text comes from GetValueTextDelegate, falling back to the item's ToString.
        /// </summary>
        private RadioButton GetOrCreateRadioButton(object item)
        {
            // The lookup goes by the item's Equals and GetHashCode, so an equal item in a new
            // Items collection gets its old button back.
            var radioButton = _radioButtonsMap.GetValueOrDefault(item);

            if (radioButton == null)
            {
                radioButton = new RadioButton(Element.GetValueTextDelegate?.Invoke(item) ?? item.ToString())
                {
                    Description = Element.GetValueDescriptionDelegate?.Invoke(item),
                };
            }

            return radioButton;
        }

        private void OnRadioButtonPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != null)
            {
                // Only Selected changes matter here; changes to a button's Text, Description or
                // visibility are ignored.
                if (e.PropertyName == nameof(RadioButton.Selected))
                {
                    var radioButton = (RadioButton)sender;

                    SetupValue(radioButton);

                    return;
                }
            }
        }

        /// <summary>
        /// _setup stops selection changes made here from coming back through SetupValue and
        /// rewriting Value.
        /// </summary>
        private void SetupRadioButtons()
        {
            if (_setup)
                return;

            _setup = true;

            // This is computed once, so every button gets the same enabled state as the group.
            var isDisabled = Element.IsVisibleAndDisabled();

            // A value not found among the items selects no button.
            var selectedButton = (Element.Value != null) ? _radioButtonsMap.GetValueOrDefault(Element.Value) : null;

            foreach (var radioButton in _radioButtons)
            {
                // With Items A, B, C and Value B, only B's button ends up selected and the other
                // two are cleared.
                radioButton.Selected = (selectedButton == radioButton);
                radioButton.SetVisibility(isDisabled ? Visibility.VisibleDisabled : Visibility.VisibleEnabled, "parent disabling state");
            }

            _setup = false;
        }

        /// <summary>
        /// Only selecting a button sets Value; deselecting does not clear it.
        /// </summary>
        private void SetupValue(RadioButton radioButton)
        {
            if (_setup)
                return;

            if (!radioButton.Selected)
                return;

            // IndexOf returns -1 for a button that is not in the current list, and then Value is
            // left unchanged.
            var index = _radioButtons.IndexOf(radioButton);

            if (index != -1)
            {
                Element.Value = Element.Items[index];
            }
        }

        /// <summary>
        /// This is true only while SetupRadioButtons runs, and both it and SetupValue check it.
        /// </summary>
        private bool _setup;
        private readonly List<RadioButton> _radioButtons = new List<RadioButton>();
        private readonly Dictionary<object, RadioButton> _radioButtonsMap = new Dictionary<object, RadioButton>();
    }

    /// <summary>
    /// The controller creates one of these per item and listens for changes to Selected; each
    /// property raises its change notification through SetProperty.
    /// </summary>
    internal class RadioButton
        : Element, IText
    {
        private string _text;
        private string _description;
        private bool _selected;

        internal RadioButton(string text)
        {
            _text = text;
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }
    }
}
