/*
 * Keeps the editor's Items, its AttachmentItem elements, in step with its Attachments collection,
 * plus a trailing empty item used for adding. Bind rebuilds the items from scratch, subscribes to
 * CollectionChanged and tracks visibility and validation state. Each change then goes through
 * add/remove helpers and UpdateEmptySlot. The code keeps any item without an attachment at the end
 * of Items.
 */
namespace Cyriren.Presentation.Controllers
{
	using System;
	using System.Collections.Specialized;
	using System.Linq;
	using Presentation.Elements;
	using Services;

	internal class AttachmentsEditorController : ElementController<AttachmentsEditor>
	{
		protected override void Bind()
		{

			// Capped before any item exists, because AttachmentItemController reads this limit
			// when uploading.
			UpdateAttachmentSizeLimit();

			// Cleared first so that binding again does not duplicate items.
			Element.Items.Clear();

			foreach (var a in Element.Attachments)
			{
				AddAttachmentElement(a);
			}

			Element.Attachments.CollectionChanged += OnAttachemntsCollectionChanged;

			UpdateEmptySlot();

			Track(() => Element.Visibility,  UpdateEmptySlot);

			Track(() => Element.ValidationState, UpdateInvalidState);

			UpdateInvalidState();
		}

		protected override void Unbind()
		{
			Element.Attachments.CollectionChanged -= OnAttachemntsCollectionChanged;

			base.Unbind();
		}

		/// <summary>
		/// Only Add, Remove and Reset are handled; other actions such as Replace or Move change no
		/// items.
		/// </summary>
		void OnAttachemntsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (var a in e.NewItems)
				{
					AddAttachmentElement(a as Attachment);
				}

				UpdateEmptySlot();
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (var a in e.OldItems)
				{
					RemoveAttachmentElement(a as Attachment);
				}

				UpdateEmptySlot();
			}

			else if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				// A reset removes every item that holds an attachment and keeps the empty slot,
				// which UpdateEmptySlot then checks again.
				foreach (var item in Element.InnerElements.OfType<AttachmentItem>())
				{
					if (item.Attachment != null)
					{
						Element.Items.Remove(item);
					}
				}

				UpdateEmptySlot();
			}
		}

		void AddAttachmentElement(Attachment attachment)
		{
			var addItemInsteadRemove = false;

			// New items go before a trailing empty slot: [A, B, empty] plus C gives [A, B, C,
			// empty].
			if (Element.Items.Count > 0 && Element.Items[Element.Items.Count - 1].Attachment == null)
			{
				addItemInsteadRemove = true;
			}

			if (addItemInsteadRemove)
			{
				Element.Items.Insert(Element.Items.Count - 1, new AttachmentItem(attachment));
			}
			else
			{
				Element.Items.Add(new AttachmentItem(attachment));
			}
		}

		void RemoveAttachmentElement(Attachment attachment)
		{
			// An attachment with no matching item is ignored.
			var item = Element.InnerElements.OfType<AttachmentItem>().FirstOrDefault(x => x.Attachment == attachment);

			if (item == null)
			{
				return;
			}

			Element.Items.Remove(item);
		}

		void UpdateEmptySlot()
		{
			// While the editor is disabled, no empty slot is kept, and the editor is hidden once
			// no items remain.
			if (!Element.IsEnabled())
			{
				if (Element.Items.Count > 0 && Element.Items[Element.Items.Count - 1].Attachment == null)
				{
					Element.Items.Remove(Element.Items.Last());
				}

				if (Element.Items.Count > 0)
				{
					Element.ShowAndEnable("ReadonlyItemsCount");
				}
				else
				{
					Element.Hide("ReadonlyItemsCount");
				}

				return;
			}

			var insertEmptySlot = true;

			// A limit of zero or less means no limit; with limit 3, three attachments remove the
			// empty slot, while two add one if it is missing.
			if (Element.AttachmentsQuantityLimit > 0 && Element.Attachments.Count >= Element.AttachmentsQuantityLimit)
			{
				insertEmptySlot = false;
			}

			if (insertEmptySlot)
			{
				if (Element.Items.Count == 0 || Element.Items[Element.Items.Count - 1].Attachment != null)
				{
					Element.Items.Add(new AttachmentItem());
				}
			}
			else
			{
				if (Element.Items.Count > 0 && Element.Items[Element.Items.Count - 1].Attachment == null)
				{
					Element.Items.Remove(Element.Items.Last());
				}
			}

		}

		void UpdateAttachmentSizeLimit()
		{
			var fileSizeLimit = Service<IFileStorageService>.GetInstance().FileSizeLimit;

			// Zero is taken as unset, so e.g. 0 or 50 with a storage limit of 10 becomes 10, while
			// 5 stays 5.
			if (Element.AttachmentSizeLimit == 0 || Element.AttachmentSizeLimit > fileSizeLimit)
			{
				Element.AttachmentSizeLimit = fileSizeLimit;
			}
		}

		void UpdateInvalidState()
		{
			for(var i=0; i <Element.Items.Count; i++)
			{
				var item = Element.Items[i];

				// When the state is valid with no warning, every item is cleared. Otherwise
				// flagged indexes and the empty slot get the invalid and warning flags, and all
				// other items are cleared.
				if(Element.ValidationState.IsValid && !Element.ValidationState.IsWarning)
				{
					item.Invalid = false;
					item.Warned = false;
				}
				else if(Element.ValidationState.InvalidItemsIndexes.Contains(i))
				{
					item.Invalid = !Element.ValidationState.IsValid;
					item.Warned = Element.ValidationState.IsWarning;
				}
				else if(item.Attachment == null)
				{
					item.Invalid = !Element.ValidationState.IsValid;
					item.Warned = Element.ValidationState.IsWarning;
				}
				else
				{
					item.Invalid = false;
					item.Warned = false;
				}
			}
		}
	}
}
