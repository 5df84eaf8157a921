/*
 * Wraps a destination's PDF array; derived classes replace it with an array read from a file, or
 * with null for named destinations, and set the kind.
 */
namespace Mivoza.Pdf.Destinations
{
	using System;
	using Mivoza.Pdf;
	using Mivoza.Pdf.Core.Cos;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	public abstract class PdfDestination
	{
		private PdfCosArray cosArray;

		/// <summary>
		/// Set by each derived constructor; otherwise it keeps the enum default,
		/// PageNumberDestination.
		/// </summary>
		protected PdfDestinationType type;

		/// <summary>
		/// Default is an /XYZ array: page slot, then left 0, top 792 and zoom 1.
		/// </summary>
		public PdfDestination()
		{
			this.cosArray = new PdfCosArray();
			// Slot 0 holds the page; a non-number there, null included, is read back as a direct
			// page destination.
			this.cosArray.Add(Pdf.Core.Cos.PdfCosNull.Instance);
			this.cosArray.Add(Pdf.Core.PdfNames.XYZ);
			this.cosArray.Add(new Pdf.Core.Cos.PdfCosNumber(0.0));
			this.cosArray.Add(new Pdf.Core.Cos.PdfCosNumber(792.0));
			this.cosArray.Add(new Pdf.Core.Cos.PdfCosNumber(1.0));
		}

		internal PdfCosArray CosArray
		{
			get
			{
				return this.cosArray;
			}
			set
			{
				this.cosArray = value;
			}
		}
		public PdfDestinationType Type
		{
			get
			{
				return this.type;
			}
		}
	}
}
