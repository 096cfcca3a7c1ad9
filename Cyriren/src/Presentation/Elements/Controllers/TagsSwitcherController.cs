/*
 * Presents a tag switcher's Items as Tag objects for single selection, where Value holds one item.
 * RefreshTags rebuilds the tags in Items order and reuses Tag instances through _tagsMap.
 * SetupTags selects only the tag of Value. Selecting a tag sets Value to its item, and the tracked
 * Value change then runs SetupTags, which deselects the other tags. _setup blocks re-entry and
 * stops writes back to Value during setup.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Controllers;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal class TagsSwitcherController : Controller<TagsSwitcher>
    {
        private readonly List<Tag> _tags = new List<Tag>();
        /// <summary>
        /// Maps each item to its Tag, so items kept across an Items change keep their Tag.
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

            // Tags follow Items order, so a tag's index in _tags is its item's index in Items.
            Element.Tags.ReplaceBy(_tags);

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
                tag = new Tag(Element.GetValueTextDelegate?.Invoke(item) ?? item.ToString())
                {
                    Hint = Element.GetValueHintDelegate?.Invoke(item)
                };
            }

            return tag;
        }

        private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Selected changes matter; visibility changes of tags are ignored here.
            if (sender is not null && e.PropertyName == nameof(Tag.Selected))
            {
                var tag = (Tag)sender;
                SetupValue(tag);
                return;
            }
        }
        
        private void SetupTags()
        {
            // Guards against re-entry through tracked changes while tags are being set.
            if (_setup)
                return;

            _setup = true;
            bool disableTags = Element.IsVisibleAndDisabled();

            // A null Value, or one with no tag, leaves every tag unselected.
            Tag selectedTag = Element.Value is null ? null : _tagsMap.GetValueOrDefault(Element.Value);

            foreach (Tag tag in _tags)
            {
                // For example, with Value b, only b's tag is selected and the tags for a and c are
                // cleared.
                tag.Selected = ReferenceEquals(selectedTag, tag);
                tag.SetVisibility(disableTags ? Visibility.VisibleDisabled : Visibility.VisibleEnabled, "parent disabling state");
            }

            _setup = false;
        }

        private void SetupValue(Tag tag)
        {
            // to prevent overwrite selection when programmatically manipulating
            if (_setup || !tag.Selected)
                return;

            int tagIndex = _tags.IndexOf(tag);

            if (tagIndex != -1)
                Element.Value = Element.Items[tagIndex];
        }
    }
}
