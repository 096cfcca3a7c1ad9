/*
 * Presents a tag selector's Items as Tag objects for multiple selection, keeping Tag.Selected and
 * the Value collection in sync both ways. RefreshTags rebuilds the tags in Items order and reuses
 * existing Tag instances through _tagsMap. SetupTags pushes Value into the tags. Tag changes push
 * the selection back through RefreshValue. _setup stops SetupTags' own tag updates from rewriting
 * Value partway through.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Controllers;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal class TagsSelectorController : Controller<TagsSelector>
    {
        private readonly List<Tag> _tags = new List<Tag>();
        /// <summary>
        /// Maps each item to its Tag. It is looked up before being rebuilt, so items kept across an
        /// Items change keep their Tag.
        /// </summary>
        private readonly Dictionary<object, Tag> _tagsMap = new Dictionary<object, Tag>();
        private bool _setup;

        protected override void Start()
        {
            InvokeAndTrack(() => Element.Items, RefreshTags);
            Track(() => Element.Value, SetupTags);
            Track(() => Element.Visibility, SetupTags);
        }

        protected override void Finish()
        {
            foreach (Tag tag in _tags)
                tag.PropertyChanged -= OnTagPropertyChanged;

            _tagsMap.Clear();
            _tags.Clear();

            base.Finish();
        }

        private void RefreshTags()
        {
            foreach (Tag tag in _tags)
                tag.PropertyChanged -= OnTagPropertyChanged;

            _tags.Clear();

            for (int i = 0; i < Element.Items.Count; i++)
            {
                object item = Element.Items[i];
                Tag tag = GetTag(item);
                _tags.Add(tag);
                tag.PropertyChanged += OnTagPropertyChanged;
            }

            // _tags is in Items order, so Tags[i] corresponds to Items[i]; RefreshValue relies on
            // this.
            Element.Tags.ReplaceBy(_tags);

            // Rebuilt from the new list, so tags of removed items are dropped.
            _tagsMap.Clear();

            for (int i = 0; i < _tags.Count; i++)
            {
                object item = Element.Items[i];
                Tag tag = _tags[i];
                _tagsMap[item] = tag;
            }

            SetupTags();
        }

        private Tag GetTag(object item)
        {
            Tag tag = _tagsMap.GetValueOrDefault(item);

            if (tag is null)
            {
                // Without a text delegate, or when it returns null, the item's ToString is used.
                tag = new Tag(Element.GetValueTextDelegate?.Invoke(item) ?? item.ToString())
                {
                    Hint = Element.GetValueDescriptionDelegate?.Invoke(item)
                };
            }

            return tag;
        }

        private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Tag.Selected))
            {
                RefreshValue();
                return;
            }

            if (e.PropertyName == nameof(Tag.Visibility))
            {
                RefreshValue();
                return;
            }
        }

        private void SetupTags()
        {
            // While this is true, RefreshValue ignores the Selected changes made below.
            _setup = true;
            bool disableTags = Element.IsVisibleAndDisabled();

            foreach (Tag tag in _tags)
            {
                // All tags are cleared first and then the ones whose items are in Value are
                // selected. Items in Value with no tag are ignored.
                tag.Selected = false;
                tag.SetVisibility(disableTags ? Visibility.VisibleDisabled : Visibility.VisibleEnabled, "parent disabling state");
            }

            foreach (object item in Element.Value)
            {
                Tag tag = _tagsMap.GetValueOrDefault(item);

                if (tag is not null)
                    tag.Selected = true;
            }

            _setup = false;
        }

        private void RefreshValue()
        {
            if (_setup)
                return;

            var selectedItems = new List<object>();

            // For example, with Items [a, b, c] and only the second tag selected, Value becomes
            // [b].
            for (int i = 0; i < Element.Tags.Count; i++)
            {
                if (Element.Tags[i].Selected)
                    selectedItems.Add(Element.Items[i]);
            }

            Element.Value = selectedItems;
        }
    }
}
