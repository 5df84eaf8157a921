/*
 * Reads a document's named destinations into a list and keeps namesArray, a flat array of name and
 * dictionary pairs, in step with it: item k owns slots 2k and 2k+1. Destinations come from the
 * catalog's /Dests dictionary if present, otherwise from the name tree under /Names /Dests,
 * flattened in order. The insert, set, remove and clear overrides update both sides and empty the
 * name lookup; Sort reorders by ordinal name through the same overrides.
 */
namespace Mivoza.Pdf.Destinations
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Mivoza.Pdf.Core;
	using Mivoza.Pdf.Core.Cos;
	using System.Xml;

	public class PdfNamedDestinationCollection : Collection<PdfNamedDestination>
	{
		private Dictionary<string, PdfNamedDestination> nameLookup;

		private PdfCosArray namesArray;

		internal PdfNamedDestinationCollection(PdfCosDictionary catalog, bool buildLookup)
		{
			// The catalog's own /Dests dictionary wins over a name tree; each key's text becomes a
			// string key in namesArray.
			PdfCosDictionary pdfCosDictionary = catalog[PdfNames.Dests] as PdfCosDictionary;
			if (pdfCosDictionary != null)
			{
				this.namesArray = new PdfCosArray();
				foreach (KeyValuePair<PdfCosName, PdfCosObject> current in pdfCosDictionary.Entries)
				{
					this.namesArray.Add(new PdfCosString(current.Key.Value));
					this.namesArray.Add(current.Value);
				}
			}
			else
			{
				PdfCosDictionary pdfCosDictionary2 = catalog[PdfNames.Names] as PdfCosDictionary;
				if (pdfCosDictionary2 != null)
				{
					pdfCosDictionary = (pdfCosDictionary2[PdfNames.Dests] as PdfCosDictionary);
					if (pdfCosDictionary != null)
					{
						this.namesArray = this.FlattenNameTree(pdfCosDictionary);
					}
				}
			}
			if (this.namesArray == null)
			{
				// An empty array when neither source exists, so later inserts have something to
				// extend.
				this.namesArray = new PdfCosArray();
			}
			int num = 0;
			for (int i = 0; i < this.namesArray.Length; i += 2)
			{
				// A value that is neither a dictionary nor an array makes no item.
				PdfCosDictionary pdfCosDictionary3 = this.namesArray[i + 1] as PdfCosDictionary;
				if (pdfCosDictionary3 == null)
				{
					PdfCosArray pdfCosArray = this.namesArray[i + 1] as PdfCosArray;
					if (pdfCosArray != null)
					{
						// A bare destination array is wrapped in a new dictionary under /D so
						// every item has one. The wrapper takes the array's place in namesArray,
						// so a destination set on the item is kept there.
						pdfCosDictionary3 = new PdfCosDictionary();
						pdfCosDictionary3[PdfNames.D] = pdfCosArray;
						this.namesArray[i + 1] = pdfCosDictionary3;
					}
				}
				if (pdfCosDictionary3 != null)
				{
					PdfNamedDestination pdfNamedDestination = new PdfNamedDestination(pdfCosDictionary3);
					pdfNamedDestination.CosName = (this.namesArray[i] as PdfCosString);
					// base.InsertItem bypasses the override, because this pair is already in
					// namesArray and must not be added twice.
					base.InsertItem(num, pdfNamedDestination);
					num++;
				}
			}
			if (buildLookup)
			{
				// Built here, emptied by each change to the items and built again by the indexer.
				// With duplicate names the lookup keeps the last entry, while the linear scan in the
				// indexer finds the first.
				this.nameLookup = new Dictionary<string, PdfNamedDestination>();
				for (int j = 0; j < base.Count; j++)
				{
					this.nameLookup[base[j].Name] = base[j];
				}
			}
		}

		internal PdfCosArray NamesArray
		{
			get
			{
				return this.namesArray;
			}
		}
		private PdfCosArray FlattenNameTree(PdfCosDictionary treeRoot)
		{
			PdfCosArray pdfCosArray = new PdfCosArray();
			this.CollectNames(pdfCosArray, treeRoot);
			return pdfCosArray;
		}

		/// <summary>
		/// Depth first: a node's own /Names pairs come before those of its /Kids, so the flat array
		/// follows the tree's order.
		/// </summary>
		private void CollectNames(PdfCosArray names, PdfCosDictionary node)
		{
			PdfCosArray pdfCosArray = node[PdfNames.Names] as PdfCosArray;
			if (pdfCosArray != null)
			{
				// Pairs are counted by halving, so a trailing unpaired entry is ignored; a pair is
				// kept only with a string key and a dictionary or array value.
				int num = pdfCosArray.Length / 2;
				for (int i = 0; i < num; i++)
				{
					PdfCosString pdfCosString = pdfCosArray[2 * i] as PdfCosString;
					PdfCosObject pdfCosObject = pdfCosArray[2 * i + 1] as PdfCosDictionary;
					if (pdfCosObject == null)
					{
						pdfCosObject = (pdfCosArray[2 * i + 1] as PdfCosArray);
					}
					if (pdfCosString != null && pdfCosObject != null)
					{
						names.Add(pdfCosString);
						names.Add(pdfCosObject);
					}
				}
			}
			PdfCosArray pdfCosArray2 = node[PdfNames.Kids] as PdfCosArray;
			if (pdfCosArray2 != null)
			{
				for (int j = 0; j < pdfCosArray2.Length; j++)
				{
					PdfCosDictionary child = pdfCosArray2[j] as PdfCosDictionary;
					this.CollectNames(names, child);
				}
			}
		}
		protected override void InsertItem(int index, PdfNamedDestination newItem)
		{
			// An item already present stays where it is and nothing is inserted.
			if (base.IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);
				if (string.IsNullOrEmpty(newItem.Name))
				{
					// An unnamed item gets a generated key in namesArray, the tick count followed
					// by the new Count, as ticks 500 and Count 3 give "5003"; the item's own name
					// is left unchanged.
					this.namesArray.Insert(index * 2, new PdfCosString(System.DateTime.Now.Ticks.ToString() + base.Count.ToString()));
				}
				else
				{
					this.namesArray.Insert(index * 2, newItem.CosName);
				}
				this.namesArray.Insert(index * 2 + 1, newItem.CosDictionary);
				this.nameLookup?.Clear();
			}
		}

		protected override void SetItem(int index, PdfNamedDestination newItem)
		{
			base.SetItem(index, newItem);
			this.namesArray[index * 2] = newItem.CosName;
			this.namesArray[index * 2 + 1] = newItem.CosDictionary;
			this.nameLookup?.Clear();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			// The value slot goes first so index * 2 still points at the name when that is
			// removed.
			this.namesArray.RemoveAt(index * 2 + 1);
			this.namesArray.RemoveAt(index * 2);
			this.nameLookup?.Clear();
		}

		protected override void ClearItems()
		{
			this.namesArray.Clear();
			base.ClearItems();
			this.nameLookup?.Clear();
		}
		internal void Sort()
		{
			bool flag = false;
			// Passes repeat until one makes no swap: "b","a","c" becomes "a","b","c" in the first
			// pass, and a clean second pass ends the loop.
			while (!flag)
			{
				flag = true;
				for (int i = 0; i < base.Count - 1; i++)
				{
					if (string.CompareOrdinal(base[i].Name, base[i + 1].Name) > 0)
					{
						PdfNamedDestination pdfNamedDestination = base[i];
						// Swapping through the indexer goes through SetItem, so namesArray is
						// reordered in step. Name trees need the keys' byte order, not a culture's.
						base[i] = base[i + 1];
						base[i + 1] = pdfNamedDestination;
						flag = false;
					}
				}
			}
		}
		public PdfNamedDestination this[string name]
		{
			get
			{
				PdfNamedDestination result = null;
				if (this.nameLookup != null)
				{
					// An empty lookup is rebuilt from the items before the search; a name not
					// found gives null.
					if (this.nameLookup.Count == 0)
					{
						for (int j = 0; j < base.Count; j++)
						{
							this.nameLookup[base[j].Name] = base[j];
						}
					}
					if (this.nameLookup.ContainsKey(name))
					{
						result = this.nameLookup[name];
					}
				}
				else
				{
					for (int i = 0; i < base.Count; i++)
					{
						if (base[i].Name == name)
						{
							result = base[i];
							break;
						}
					}
				}
				return result;
			}
		}
	}
}
