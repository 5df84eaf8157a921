/*
 * Save turns the pages into a PDF object tree, with a Pages dictionary whose Kids hold one page
 * dictionary per PdfPage, placed under a catalog. Number then walks the tree from the catalog and
 * gives each dictionary container and stream an object number, so the catalog is always object 1.
 * Each numbered object is written to a memory buffer and its offset is recorded; those offsets
 * become the cross-reference table. The numbers are cleared afterwards, and the buffer is copied
 * to the caller's stream only at the end.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Mivoza.Pdf.Annotations;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Pcl;

namespace Mivoza.Pdf
{
    /// <summary>
    /// A document built page by page and saved as a whole.
    /// </summary>
    public class PdfFixedDocument
    {
        public PdfPageCollection Pages { get; } = new PdfPageCollection();

        /// <summary>
        /// Writes the document: header, one indirect object per dictionary container and stream
        /// (catalog first), the cross-reference table and the trailer. Every page carries the
        /// banner of the unlicensed library.
        /// </summary>
        public void Save(Stream stream)
        {
            PdfCosArray kids = new PdfCosArray();
            PdfCosDictionaryContainer pages = new PdfCosDictionaryContainer();
            pages[PdfNames.Type] = PdfNames.Pages;
            pages[PdfNames.Kids] = kids;
            pages[PdfNames.Count] = new PdfCosNumber(Pages.Count);
            foreach (PdfPage page in Pages)
            {
                // Each page gets pages as its Parent. Number stops at this back-link because pages
                // already has its number by the time a page is searched.
                kids.Add(page.CreateCosPage(pages));
            }
            PdfCosDictionaryContainer catalog = new PdfCosDictionaryContainer();
            catalog[PdfNames.Type] = PdfNames.Catalog;
            catalog[PdfNames.Pages] = pages;

            List<PdfCosObject> objects = new List<PdfCosObject>();
            // Each object number is its list position plus one, so the offsets below come out in
            // number order, as the cross-reference table needs.
            Number(catalog, objects);
            MemoryStream output = new MemoryStream();
            PdfRawWriter.WriteHeader(output, "1.7");
            List<long> offsets = new List<long>();
            foreach (PdfCosObject item in objects)
            {
                // Offsets count from the start of the buffer, header included.
                offsets.Add(output.Position);
                PdfRawWriter.WriteIntegers(output, item.ObjectNumber, 0);
                PdfRawWriter.WriteText(output, "obj\n");
                item.Write(output);
                PdfRawWriter.WriteText(output, "\nendobj\n");
            }
            long xref = output.Position;
            // This is one subsection starting at object 0, whose entry is the free-list head with
            // generation 65535, so three objects give "0 4". Each entry keeps the fixed form of
            // ten digits, space, five digits, space, type and CR LF; an offset of 15 becomes
            // 0000000015.
            PdfRawWriter.WriteText(output, "xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f\r\n");
            foreach (long offset in offsets)
            {
                PdfRawWriter.WriteText(output, offset.ToString("D10") + " 00000 n\r\n");
            }
            PdfCosDictionary trailer = new PdfCosDictionary();
            trailer[PdfNames.Size] = new PdfCosNumber(objects.Count + 1);
            trailer[PdfNames.Root] = catalog;
            PdfRawWriter.WriteText(output, "trailer\n");
            trailer.Write(output);
            PdfRawWriter.WriteText(output, "\nstartxref\n" + xref + "\n%%EOF\n");
            foreach (PdfCosObject item in objects)
            {
                // Clearing the numbers lets a later Save number everything again. Number skips any
                // object whose number is above zero, so an object kept between saves would
                // otherwise be left out of the new list.
                item.ObjectNumber = 0;
            }
            // Nothing reaches stream if an earlier step throws.
            output.WriteTo(stream);
        }

        internal static PdfCosArray CreateArray(params double[] values)
        {
            PdfCosArray array = new PdfCosArray();
            foreach (double value in values)
            {
                array.Add(new PdfCosNumber(value));
            }
            return array;
        }

        /// <summary>
        /// Numbers each dictionary container and stream reachable from item, depth first.
        /// </summary>
        private static void Number(PdfCosObject item, List<PdfCosObject> objects)
        {
            if (item is PdfCosDictionaryContainer || item is PdfCosStream)
            {
                // This check ends the Parent back-link cycle and gives an object reached twice
                // only one number and one entry.
                if (item.ObjectNumber > 0)
                {
                    return;
                }
                objects.Add(item);
                item.ObjectNumber = objects.Count;
            }
            // Every dictionary and array is searched, numbered or not, so containers nested inside
            // plain dictionaries or arrays still get numbers.
            if (item is PdfCosDictionary dictionary)
            {
                foreach (PdfCosObject value in dictionary.Entries.Values)
                {
                    Number(value, objects);
                }
            }
            else if (item is PdfCosArray array)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    Number(array[i], objects);
                }
            }
        }
    }

    public class PdfPageCollection : Collection<PdfPage>
    {
        /// <summary>
        /// Adds a new Letter-size page (612 by 792 points) at the end.
        /// </summary>
        public PdfPage Add()
        {
            PdfPage page = new PdfPage();
            Add(page);
            return page;
        }
    }

    public class PdfPage
    {
        internal PdfPage()
        {
            // Height is a constant property, so it is already available in the constructor.
            Graphics = new PdfGraphics(Height);
        }

        public double Width => 612;

        public double Height => 792;

        public PdfGraphics Graphics { get; }

        public Collection<PdfLinkAnnotation> Annotations { get; } = new Collection<PdfLinkAnnotation>();

        /// <summary>
        /// The page dictionary; its content stream is what Graphics drew followed by the banner.
        /// </summary>
        internal PdfCosDictionaryContainer CreateCosPage(PdfCosDictionary parent)
        {
            PdfStandardRectangle mediaBox = new PdfStandardRectangle(0, 0, Width, Height);
            PdfCosStream content = new PdfCosStream();
            // The order matters: copying after DisableActivator would put the drawing after the
            // banner.
            Graphics.Content.WriteTo(content.InternalStream);
            PdfRawWriter.DisableActivator(content, mediaBox);
            PdfCosDictionaryContainer page = new PdfCosDictionaryContainer();
            page[PdfNames.Type] = PdfNames.Page;
            page[PdfNames.Parent] = parent;
            // This gives [0 0 612 792].
            page[PdfNames.MediaBox] = PdfFixedDocument.CreateArray(mediaBox.LLX, mediaBox.LLY, mediaBox.URX, mediaBox.URY);
            page[PdfNames.Resources] = Graphics.Resources;
            page[PdfNames.Contents] = content;
            // A page without annotations gets no Annots entry at all.
            if (Annotations.Count > 0)
            {
                PdfCosArray annotations = new PdfCosArray();
                foreach (PdfLinkAnnotation annotation in Annotations)
                {
                    annotations.Add(annotation.CreateCosAnnotation(Height));
                }
                page[PdfNames.Annots] = annotations;
            }
            return page;
        }
    }
}
