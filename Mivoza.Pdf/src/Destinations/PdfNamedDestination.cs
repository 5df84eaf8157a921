/*
 * Wraps one named-destination entry: a name object, either a PDF string or a name, plus a
 * dictionary whose /D array gives the target. Items read from a file get their name from
 * PdfNamedDestinationCollection, which sets CosName after construction. Name and Destination write
 * through to these objects.
 */
namespace Mivoza.Pdf.Destinations
{
	using System;
	using System.Xml;
	using Mivoza.Pdf;
	using Mivoza.Pdf.Core;
	using Mivoza.Pdf.Core.Cos;

	public class PdfNamedDestination : PdfDestination
	{
		private PdfCosDictionary cosDictionary;

		private PdfCosObject cosName;

		private PdfDestination destination;

		public PdfNamedDestination()
		{
			this.CosArray = null;
			this.cosName = new Pdf.Core.Cos.PdfCosString(System.DateTime.Now.Ticks.ToString());
			this.cosDictionary = new PdfCosDictionaryContainer();
			this.type = PdfDestinationType.NamedDestination;
		}

		public PdfNamedDestination(string name)
		{
			// A blank name such as "  " is rejected just like a null one.
			if (name == null || name.Trim() == "")
			{
				throw new System.ArgumentNullException("name");
			}
			this.CosArray = null;
			this.cosName = new Pdf.Core.Cos.PdfCosString(name);
			this.cosDictionary = new PdfCosDictionaryContainer();
			this.type = PdfDestinationType.NamedDestination;
		}

		internal PdfNamedDestination(PdfCosDictionary dictionary)
		{
			this.CosArray = null;
			this.cosDictionary = dictionary;
			PdfCosArray pdfCosArray = dictionary[PdfNames.D] as PdfCosArray;
			if (pdfCosArray != null)
			{
				// A number in the first slot, as in [0 /Fit], makes a page-number destination;
				// anything else makes a direct page destination.
				if (pdfCosArray[0] is PdfCosNumber)
				{
					this.destination = new PdfPageNumberDestination(pdfCosArray);
				}
				else
				{
					this.destination = new PdfPageDirectDestination(pdfCosArray);
				}
			}
			this.type = PdfDestinationType.NamedDestination;
		}
		internal PdfCosDictionary CosDictionary
		{
			get
			{
				return this.cosDictionary;
			}
		}
		internal PdfCosObject CosName
		{
			get
			{
				return this.cosName;
			}
			set
			{
				this.cosName = value;
			}
		}
		public string Name
		{
			get
			{
				// Reads "" when the name object is neither a string nor a name.
				string result = "";
				switch (this.cosName.Type)
				{
				case PdfCosObjectType.String:
					result = ((PdfCosString)this.cosName).Value;
					break;
				case PdfCosObjectType.Name:
					result = ((PdfCosName)this.cosName).Value;
					break;
				}
				return result;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new System.ArgumentNullException("Name");
				}
				// The value is changed in place, so a collection's namesArray holding this same
				// object sees the new name too.
				switch (this.cosName.Type)
				{
				case PdfCosObjectType.String:
					((PdfCosString)this.cosName).Value = value;
					break;
				case PdfCosObjectType.Name:
					((PdfCosName)this.cosName).Value = value;
					break;
				}
			}
		}
		public PdfDestination Destination
		{
			get
			{
				return this.destination;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException("Destination");
				}
				this.destination = value;
				// Keeps /D in the dictionary in step with the destination.
				this.cosDictionary[PdfNames.D] = this.destination.CosArray;
			}
		}
	}
}
