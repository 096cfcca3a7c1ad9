/*
 * Mirrors a checkbox group's items as checkboxes and keeps them in step with the group's selected
 * values in both directions. A change to the items rebuilds the checkbox list, reusing the
 * checkbox already made for an item; a change to the value or visibility ticks the checkboxes
 * again from the group. Ticking or hiding a checkbox writes the ticked items back as the group's
 * new value, matched to items by position.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Cyriren.Presentation.Controllers;

namespace Cyriren.Presentation.Elements.Controllers
{
    class CheckboxGroupController : Controller<CheckboxGroup>
    {
        protected override void Start()
        {
            InvokeAndTrack(()=>Element.Items, RefreshCheckboxes);
            Track(()=>Element.Value, SetupCheckboxes);
            Track(()=>Element.Visibility, SetupCheckboxes);
        }

        protected override void Finish()
        {
            foreach(var checkbox in _checkboxes)
                checkbox.PropertyChanged -= OnCheckboxPropertyChanged;

            _checkboxMap.Clear();
            _checkboxes.Clear();

            base.Finish();
        }

        void RefreshCheckboxes()
        {
            foreach(var checkbox in _checkboxes)
                checkbox.PropertyChanged -= OnCheckboxPropertyChanged;

            _checkboxes.Clear();
            var n = Element.Items.Count;
            for(var i = 0; i < n; i++)
            {
                var item = Element.Items[i];
                var c = GetCheckbox(item);
                _checkboxes.Add(c);
                c.PropertyChanged += OnCheckboxPropertyChanged;
            }

            // The map is rebuilt after the list, from the new items only, so checkboxes for
            // removed items are forgotten and index i of the checkboxes lines up with index i of
            // the items.
            Element.Checkboxes.ReplaceBy(_checkboxes);

            _checkboxMap.Clear();
            n = _checkboxes.Count;
            for(var i = 0; i < n; i++)
            {
                var item = Element.Items[i];
                var c = _checkboxes[i];
                _checkboxMap[item] = c;
            }

            SetupCheckboxes();
        }

        Checkbox GetCheckbox(object item)
        {
            if(!_checkboxMap.TryGetValue(item, out var c))
            {
                c = new Checkbox(Element.GetValueTextDelegate?.Invoke(item) ?? item.ToString())
                    {
                        Description = Element.GetValueDescriptionDelegate?.Invoke(item)
                    };
            }

            return c;
        }

        void OnCheckboxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(Checkbox.Value))
            {
                RefreshValue();
                return;
            }

            if(e.PropertyName == nameof(Checkbox.Visibility))
            {
                RefreshValue();
                return;
            }
        }

        void SetupCheckboxes()
        {
            // While set, _setup stops RefreshValue: each Value assignment below raises
            // PropertyChanged, and writing the half-updated ticks back would overwrite the group's
            // value.
            _setup = true;

            var disabled = Element.IsVisibleAndDisabled();
            foreach(var checkbox in _checkboxes)
            {
                checkbox.Value = false;
                checkbox.SetVisibility(disabled? Visibility.VisibleDisabled : Visibility.VisibleEnabled, "parent disabling state");
            }

            // For example, with items a, b, c and value [c], all three are cleared above and only
            // c's checkbox is ticked again here.
            foreach(var item in Element.Value)
            {
                if(_checkboxMap.TryGetValue(item, out var checkbox))
                    checkbox.Value = true;
            }

            _setup = false;
        }

        void RefreshValue()
        {
            if(_setup)
                return;

            // Ticked checkboxes map back to items by index: ticks on the second and third of items
            // x, y, z give the value [y, z].
            var newValue = new List<object>();
            for(var i = 0; i < Element.Checkboxes.Count; i++)
            {
                if(Element.Checkboxes[i].Value)
                    newValue.Add(Element.Items[i]);
            }

            Element.Value = newValue;
        }

        bool _setup;
        readonly List<Checkbox> _checkboxes = new List<Checkbox>();
        readonly Dictionary<object, Checkbox> _checkboxMap = new Dictionary<object, Checkbox>();
    }
}
