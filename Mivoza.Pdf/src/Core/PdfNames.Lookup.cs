/*
 * Builds a case-sensitive table from name text such as "/Type" to the matching static name fields
 * of PdfNames, and answers lookups against it. The static constructor creates the dictionary and
 * then calls seven private helpers in a fixed sequence. One helper holds an unsorted block and the
 * other six cover consecutive alphabetical spans. Each helper only writes entries and never reads
 * the dictionary. GetMatchingName only reads the table. On a hit it returns the stored field, and
 * on a miss it builds a new name from the input text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Core
{
    public partial class PdfNames
    {
        /// <summary>
        /// Type initializer for the registry. The runtime runs it once, before the first access to
        /// any static member of PdfNames. It runs only after all static field initializers in every
        /// part of this partial class, so each name field read below already holds its object. If
        /// anything here throws, the type stays unusable, and every later access to PdfNames raises
        /// TypeInitializationException.
        /// </summary>
        static PdfNames()
        {
            // Must be assigned before the helpers run. Each helper writes into registry and would
            // throw NullReferenceException on a null dictionary.
            registry = new Dictionary<string, PdfCosName>();
            // The helpers add entries only through the indexer, which overwrites an existing key
            // instead of throwing as Add would. Call order therefore matters only if two helpers
            // write the same key, and then the later write wins.
            RegisterUnsortedNames();
            // RegisterNames3DToContent and the five helpers after it each cover one consecutive
            // alphabetical span, with the boundaries named in their summaries, so a new name
            // belongs in the helper whose span contains it. Placing it in another helper still
            // registers it, because what a lookup returns never depends on which helper wrote the
            // key.
            RegisterNames3DToContent();
            // RegisterNamesContentsToForm runs only after RegisterNames3DToContent returns, but
            // neither depends on the other's entries. Each helper only writes keys and never reads
            // the dictionary, so none of them needs an earlier helper's entries to be present.
            RegisterNamesContentsToForm();
            RegisterNamesFormTypeToMCR();
            RegisterNamesMetadataToReference();
            RegisterNamesRegistryToTrueType();
            // This is the last helper, and after it returns the registry is complete. Nothing
            // writes to registry again, and Dictionary supports concurrent readers
            // while no writer is active.
            RegisterNamesTUToZoom();
        }

        /// <summary>
        /// Registers the names declared at the top of PdfNames.KnownNames.cs, which are not in
        /// alphabetical order. Like every helper, it is private, called once from the static
        /// constructor, and needs registry to be non-null.
        /// </summary>
        private static void RegisterUnsortedNames()
        {
            // This block is not sorted, and sorting is not needed. The dictionary hashes each key,
            // so neither the cost nor the result of a lookup depends on where a key is written
            // inside any helper.
            registry["/VerticesPerRow"] = VerticesPerRow;
            registry["/BitsPerFlag"] = BitsPerFlag;
            registry["/RO"] = RO;
            registry["/OverlayText"] = OverlayText;
            registry["/Redact"] = Redact;
            registry["/VP"] = VP;
            registry["/Cloud"] = Cloud;
            // /LAT, /LON and /ALT are all-uppercase keys. Under the ordinal comparison a lookup of
            // "/Lat" or "/lat" misses and produces a new name instead of LAT.
            registry["/LAT"] = LAT;
            registry["/LON"] = LON;
            // /ALT is a separate entry from /Alt, which RegisterNames3DToContent registers. The
            // case-sensitive keys keep the two apart.
            registry["/ALT"] = ALT;
            // /XPTS, /GPTS and /LPTS differ only in their first letter, and each maps to its own
            // field. Hashing compares whole strings, so a lookup never matches on a shared prefix
            // or suffix.
            registry["/XPTS"] = XPTS;
            registry["/GPTS"] = GPTS;
            registry["/LPTS"] = LPTS;
            // /KM and /SQKM are separate keys, and "/SQKM" is not found through any partial match
            // on "/KM", so each unit abbreviation needs its own line here.
            registry["/KM"] = KM;
            registry["/USFT"] = USFT;
            registry["/MI"] = MI;
            registry["/SQM"] = SQM;
            registry["/HA"] = HA;
            registry["/SQKM"] = SQKM;
            registry["/SQFT"] = SQFT;
            registry["/SQMI"] = SQMI;
            registry["/DEG"] = DEG;
            registry["/GRD"] = GRD;
            // Alphabetically /CMapName falls inside the /3D to /Content span of
            // RegisterNames3DToContent. Because the key is unique, writing it here instead changes
            // nothing that GetMatchingName returns.
            registry["/CMapName"] = CMapName;
            registry["/OneByteIdentityH"] = OneByteIdentityH;
            // /G is a one-letter key, distinct from /GCS, /GEO and /GEOGCS written in this same
            // helper. One-character keys such as /G and /Y are matched as exactly as longer ones.
            registry["/G"] = G;
            registry["/DigestMethod"] = DigestMethod;
            registry["/DocTimeStamp"] = DocTimeStamp;
            registry["/DSS"] = DSS;
            registry["/Certs"] = Certs;
            registry["/OCSPs"] = OCSPs;
            registry["/CRLs"] = CRLs;
            // /Certs, /OCSPs and /CRLs mix upper and lower case inside one key, so the exact
            // spelling is required. "/CRLS" or "/Ocsps" would not find these entries and would
            // return new names.
            registry["/PubSec"] = PubSec;
            // The key keeps the lowercase letters and dots of the constructor text, so a lookup
            // must match it character for character.
            registry["/adbe.pkcs7.s5"] = AdbePkcs7S5;
            registry["/GCS"] = GCS;
            registry["/DCS"] = DCS;
            registry["/PDU"] = PDU;
            registry["/GEOGCS"] = GEOGCS;
            registry["/PROJCS"] = PROJCS;
            registry["/EPSG"] = EPSG;
            registry["/WKT"] = WKT;
            registry["/CXY"] = CXY;
            // /Y is registered here, while /X is written in RegisterNamesTUToZoom. The split is
            // harmless, because both writes land in the same dictionary before any lookup can run.
            registry["/Y"] = Y;
            registry["/SS"] = SS;
            registry["/RD"] = RD;
            registry["/FD"] = FD;
            registry["/NumberFormat"] = NumberFormat;
            registry["/RL"] = RL;
            registry["/GEO"] = GEO;
            registry["/PtData"] = PtData;
            registry["/Measure"] = Measure;
            registry["/Viewport"] = Viewport;
            registry["/OS"] = OS;
            registry["/OB"] = OB;
            registry["/DIS"] = DIS;
            registry["/TB"] = TB;
            registry["/CV"] = CV;
            registry["/IV"] = IV;
            registry["/NP"] = NP;
            registry["/NR"] = NR;
            registry["/SigFieldLock"] = SigFieldLock;
            // /Yes is a different key from /Off, /OFF and /ON, which are written later. Each state
            // name returns its own field.
            registry["/Yes"] = Yes;
            registry["/Child"] = Child;
            registry["/Folder"] = Folder;
            registry["/Folders"] = Folders;
            registry["/OnInstantiate"] = OnInstantiate;
            // /GoTo3DView has its digit in the middle, which an identifier allows, so unlike /3D
            // its field needs no leading underscore and is spelled like the key without the slash.
            registry["/GoTo3DView"] = GoTo3DView;
            // /DeviceN is written here, apart from /DeviceGray, /DeviceRGB and /DeviceCMYK in
            // RegisterNamesContentsToForm. All four end up in the same dictionary, so the split
            // does not affect lookups.
            registry["/DeviceN"] = DeviceN;
            registry["/DefaultForPrinting"] = DefaultForPrinting;
            // /PickTrayByPDFSize and /PickTrayByPdfSize, registered in
            // RegisterNamesMetadataToReference, differ only in case. Both are stored, and each
            // returns its own object.
            registry["/PickTrayByPDFSize"] = PickTrayByPDFSize;
            registry["/Pagination"] = Pagination;
            registry["/BatesN"] = BatesN;
        }

        /// <summary>
        /// Registers /PieceInfo, /OPI, /Subtype2, /Ref and /Matte, then the alphabetical run from
        /// /3D through /Content. RegisterNamesContentsToForm picks up at /Contents.
        /// </summary>
        private static void RegisterNames3DToContent()
        {
            // These five keys are written ahead of the alphabetical run that starts at /3D. Each
            // is a unique key, so its position has no effect on the finished table.
            registry["/PieceInfo"] = PieceInfo;
            registry["/OPI"] = OPI;
            // /Subtype2 and /Subtype, which RegisterNamesRegistryToTrueType writes, are separate
            // entries. "/Subtype2" returns Subtype2 and "/Subtype" returns Subtype, and neither
            // lookup falls back to the other.
            registry["/Subtype2"] = Subtype2;
            // /Ref and /Reference, near the end of RegisterNamesMetadataToReference, are different
            // whole keys, so a lookup of "/Ref" never returns Reference.
            registry["/Ref"] = Ref;
            registry["/Matte"] = Matte;

            // A C# identifier cannot begin with a digit, so these fields carry a leading
            // underscore. The keys do not, so a lookup of "/3D" returns _3D.
            registry["/3D"] = _3D;
            // Every 3D-prefixed key follows the same rule. "/3DView" returns _3DView, while
            // "/_3DView", spelled like the field, misses and yields a new name.
            registry["/3DA"] = _3DA;
            registry["/3DAnimationStyle"] = _3DAnimationStyle;
            registry["/3DBG"] = _3DBG;
            registry["/3DD"] = _3DD;
            registry["/3DRenderMode"] = _3DRenderMode;
            registry["/3DView"] = _3DView;
            // /A and /AA differ only in length, and exact matching keeps "/AA" from ever resolving
            // to A.
            registry["/A"] = A;
            registry["/AA"] = AA;
            registry["/AbsoluteColorimetric"] = AbsoluteColorimetric;
            registry["/AC"] = AC;
            registry["/AcroForm"] = AcroForm;
            // Action here is this class's static name field. A member of the class takes
            // precedence in name lookup over System.Action from the using directive. The same
            // holds for Encoding, Version and Type later on.
            registry["/Action"] = Action;
            registry["/Activation"] = Activation;
            // /ADBE is all uppercase, so "/Adbe" misses. The lowercase "adbe" that starts
            // /adbe.pkcs7.s5 belongs to a different key.
            registry["/ADBE"] = ADBE;
            registry["/ActualText"] = ActualText;
            // /AESV2 and /AESV3 end in digits that appear in both key and field name, since a
            // digit may follow the first character of an identifier.
            registry["/AESV2"] = AESV2;
            registry["/AESV3"] = AESV3;
            registry["/AIS"] = AIS;
            registry["/All"] = All;
            registry["/AllPages"] = AllPages;
            registry["/Alt"] = Alt;
            registry["/Alternate"] = Alternate;
            registry["/Alternates"] = Alternates;
            registry["/AN"] = AN;
            registry["/Animation"] = Animation;
            registry["/Annot"] = Annot;
            registry["/Annots"] = Annots;
            registry["/AntiAlias"] = AntiAlias;
            registry["/AP"] = AP;
            registry["/AppDefault"] = AppDefault;
            registry["/Art"] = Art;
            registry["/ArtBox"] = ArtBox;
            registry["/Ascent"] = Ascent;
            // /AS comes after /Ascent here although it sorts before it. Only the key text matters,
            // so reordering lines within a helper changes nothing as long as no key is written
            // twice with different fields.
            registry["/AS"] = AS;
            registry["/ASCII85Decode"] = ASCII85Decode;
            registry["/ASCIIHexDecode"] = ASCIIHexDecode;
            registry["/Asset"] = Asset;
            registry["/Assets"] = Assets;
            registry["/AuthEvent"] = AuthEvent;
            registry["/Author"] = Author;
            registry["/AvgWidth"] = AvgWidth;
            registry["/B"] = B;
            registry["/Background"] = Background;
            registry["/BaseEncoding"] = BaseEncoding;
            registry["/BaseFont"] = BaseFont;
            registry["/BaseVersion"] = BaseVersion;
            // /BBox uses two capital Bs, so "/Bbox" misses and returns a new name.
            registry["/BBox"] = BBox;
            registry["/BC"] = BC;
            registry["/BE"] = BE;
            registry["/BG"] = BG;
            registry["/BibEntry"] = BibEntry;
            registry["/BigFive"] = BigFive;
            registry["/Binding"] = Binding;
            registry["/BindingMaterialName"] = BindingMaterialName;
            registry["/BitsPerComponent"] = BitsPerComponent;
            registry["/BitsPerCoordinate"] = BitsPerCoordinate;
            registry["/BitsPerSample"] = BitsPerSample;
            // /Bl has a lowercase second letter. "/BL" is not registered and would produce a new
            // name.
            registry["/Bl"] = Bl;
            registry["/BlackIs1"] = BlackIs1;
            registry["/BlackPoint"] = BlackPoint;
            registry["/BlockQuote"] = BlockQuote;
            registry["/BleedBox"] = BleedBox;
            registry["/Blinds"] = Blinds;
            registry["/BM"] = BM;
            registry["/Border"] = Border;
            registry["/Bounds"] = Bounds;
            registry["/Box"] = Box;
            registry["/BS"] = BS;
            registry["/Btn"] = Btn;
            registry["/ByteRange"] = ByteRange;
            // /C, /C2W, /C0 and /C1 are separate keys. "/C0" returns C0, and "/C" returns C no
            // matter how many longer keys share its prefix.
            registry["/C"] = C;
            registry["/C2W"] = C2W;
            registry["/C0"] = C0;
            registry["/C1"] = C1;
            registry["/CA"] = CA;
            // /ca and /CA are distinct keys under the ordinal comparer and map to different
            // objects. A case-insensitive comparer would merge them into one entry.
            registry["/ca"] = ca;
            registry["/CalGray"] = CalGray;
            registry["/CalRGB"] = CalRGB;
            registry["/CapHeight"] = CapHeight;
            registry["/Caption"] = Caption;
            registry["/Catalog"] = Catalog;
            registry["/Category"] = Category;
            registry["/CCITTFaxDecode"] = CCITTFaxDecode;
            registry["/Center"] = Center;
            registry["/CenterWindow"] = CenterWindow;
            registry["/Cert"] = Cert;
            registry["/CF"] = CF;
            registry["/CFM"] = CFM;
            registry["/Ch"] = Ch;
            registry["/CharProcs"] = CharProcs;
            registry["/CI"] = CI;
            registry["/CIDFontType0"] = CIDFontType0;
            registry["/CIDFontType2"] = CIDFontType2;
            registry["/CIDSet"] = CIDSet;
            registry["/CIDSystemInfo"] = CIDSystemInfo;
            registry["/CIDToGIDMap"] = CIDToGIDMap;
            registry["/Circle"] = Circle;
            registry["/CMD"] = CMD;
            registry["/CO"] = CO;
            registry["/Code"] = Code;
            registry["/Colors"] = Colors;
            registry["/ColorSpace"] = ColorSpace;
            registry["/Collection"] = Collection;
            registry["/CollectionField"] = CollectionField;
            registry["/CollectionItem"] = CollectionItem;
            registry["/CollectionSchema"] = CollectionSchema;            
            registry["/CollectionSort"] = CollectionSort;
            registry["/CollectionSubitem"] = CollectionSubitem;
            registry["/Columns"] = Columns;
            registry["/Condition"] = Condition;
            registry["/Configuration"] = Configuration;
            registry["/Configurations"] = Configurations;
            registry["/ContactInfo"] = ContactInfo;
            // /Content ends this helper and /Contents starts the next one. The two keys differ by
            // one trailing letter and map to different fields.
            registry["/Content"] = Content;
        }

        /// <summary>
        /// Registers the alphabetical run from /Contents through /Form. RegisterNamesFormTypeToMCR
        /// picks up at /FormType.
        /// </summary>
        private static void RegisterNamesContentsToForm()
        {
            // By the time this first key of the span is written, RegisterNames3DToContent has
            // already run. This helper therefore only adds to a dictionary that already holds the
            // earlier keys.
            registry["/Contents"] = Contents;
            registry["/Coords"] = Coords;
            registry["/Count"] = Count;
            registry["/Courier"] = Courier;
            // An identifier cannot contain a hyphen, so the field name drops it. The key keeps it
            // to match the constructor text.
            registry["/Courier-Bold"] = CourierBold;
            // The Oblique variant follows the same hyphen rule. A lookup of "/Courier-Oblique"
            // returns CourierOblique, while "/CourierOblique" misses and yields a new name.
            registry["/Courier-Oblique"] = CourierOblique;
            registry["/Courier-BoldOblique"] = CourierBoldOblique;
            registry["/CreationDate"] = CreationDate;
            registry["/Creator"] = Creator;
            registry["/CreatorInfo"] = CreatorInfo;
            registry["/CropBox"] = CropBox;
            registry["/Crypt"] = Crypt;
            registry["/CS"] = CS;
            registry["/CT"] = CT;
            registry["/CuePoint"] = CuePoint;
            registry["/CuePoints"] = CuePoints;
            registry["/D"] = D;
            registry["/DA"] = DA;
            registry["/Data"] = Data;
            registry["/DC"] = DC;
            registry["/DCTDecode"] = DCTDecode;
            registry["/Deactivation"] = Deactivation;
            registry["/Decode"] = Decode;
            registry["/DecodeParms"] = DecodeParms;
            registry["/Default"] = Default;
            registry["/DefaultCryptFilter"] = DefaultCryptFilter;
            registry["/DefaultCMYK"] = DefaultCMYK;
            registry["/DefaultGray"] = DefaultGray;
            registry["/DefaultRGB"] = DefaultRGB;
            registry["/Desc"] = Desc;
            registry["/DescendantFonts"] = DescendantFonts;
            registry["/Descent"] = Descent;
            registry["/Dest"] = Dest;
            registry["/DestOutputProfile"] = DestOutputProfile;
            registry["/Dests"] = Dests;
            registry["/DeviceGray"] = DeviceGray;
            registry["/DeviceRGB"] = DeviceRGB;
            registry["/DeviceCMYK"] = DeviceCMYK;
            // /Di and /Dm have a lowercase second letter. "/DI" and "/DM" are not registered and
            // return new names.
            registry["/Di"] = Di;
            registry["/Differences"] = Differences;
            registry["/Dissolve"] = Dissolve;
            registry["/Direction"] = Direction;
            registry["/DisplayDocTitle"] = DisplayDocTitle;
            registry["/Div"] = Div;
            registry["/DL"] = DL;
            registry["/Dm"] = Dm;
            registry["/DocMDP"] = DocMDP;
            registry["/DocOpen"] = DocOpen;
            registry["/Domain"] = Domain;
            registry["/DP"] = DP;
            registry["/Draft"] = Draft;
            registry["/DR"] = DR;
            registry["/DS"] = DS;
            registry["/Dur"] = Dur;
            registry["/Duplex"] = Duplex;
            registry["/DuplexFlipShortEdge"] = DuplexFlipShortEdge;
            registry["/DuplexFlipLongEdge"] = DuplexFlipLongEdge;
            registry["/DV"] = DV;
            registry["/DW"] = DW;
            registry["/E"] = E;
            registry["/EA"] = EA;
            registry["/EarlyChange"] = EarlyChange;
            registry["/EF"] = EF;
            registry["/EFF"] = EFF;
            registry["/EFOpen"] = EFOpen;
            registry["/Embedded"] = Embedded;
            registry["/EmbeddedFile"] = EmbeddedFile;
            registry["/EmbeddedFiles"] = EmbeddedFiles;
            registry["/Encode"] = Encode;
            registry["/EncodedByteAlign"] = EncodedByteAlign;
            registry["/Encoding"] = Encoding;
            registry["/Encrypt"] = Encrypt;
            registry["/EncryptMetadata"] = EncryptMetadata;
            registry["/EndOfBlock"] = EndOfBlock;
            registry["/EndOfLine"] = EndOfLine;
            registry["/Extend"] = Extend;
            registry["/Extensions"] = Extensions;
            registry["/ExtensionLevel"] = ExtensionLevel;
            registry["/ExtGState"] = ExtGState;
            registry["/Export"] = Export;
            registry["/ExportState"] = ExportState;
            registry["/Event"] = Event;
            registry["/F"] = F;
            registry["/Far"] = Far;
            registry["/FB"] = FB;
            registry["/FC"] = FC;
            registry["/FDecodeParms"] = FDecodeParms;
            registry["/FDF"] = FDF;
            registry["/Ff"] = Ff;
            registry["/FFilter"] = FFilter;
            registry["/Fields"] = Fields;
            registry["/FileAttachment"] = FileAttachment;
            registry["/Filespec"] = Filespec;
            registry["/Filter"] = Filter;
            registry["/First"] = First;
            registry["/FirstChar"] = FirstChar;
            registry["/FirstPage"] = FirstPage;
            // /Fit and its variants /FitH, /FitV, /FitR, /FitB, /FitBH, /FitBV and /FitWindow are
            // eight separate keys, and each lookup needs the full spelling.
            registry["/Fit"] = Fit;
            registry["/FitH"] = FitH;
            registry["/FitV"] = FitV;
            registry["/FitR"] = FitR;
            registry["/FitB"] = FitB;
            registry["/FitBH"] = FitBH;
            registry["/FitBV"] = FitBV;
            registry["/FitWindow"] = FitWindow;
            registry["/Flags"] = Flags;
            registry["/Flash"] = Flash;
            registry["/FlashVars"] = FlashVars;
            registry["/FlateDecode"] = FlateDecode;
            registry["/Fo"] = Fo;
            registry["/Font"] = Font;
            registry["/FontBBox"] = FontBBox;
            registry["/FontDescriptor"] = FontDescriptor;
            // /FontFile, /FontFile2 and /FontFile3 are three keys. "/FontFile1" is not among them,
            // so a lookup of it returns a new name.
            registry["/FontFile"] = FontFile;
            registry["/FontFile2"] = FontFile2;
            registry["/FontFile3"] = FontFile3;
            registry["/FontMatrix"] = FontMatrix;
            registry["/FontName"] = FontName;
            registry["/Foreground"] = Foreground;
            registry["/Form"] = Form;
        }

        /// <summary>
        /// Registers the alphabetical run from /FormType through /MCR. RegisterNamesMetadataToReference
        /// picks up at /Metadata.
        /// </summary>
        private static void RegisterNamesFormTypeToMCR()
        {
            registry["/FormType"] = FormType;
            // The extra space after the equals sign in this line and a few others is formatting
            // only. The stored value is still the named field.
            registry["/FOV"] =  FOV;
            registry["/FreeText"] = FreeText;
            registry["/FRM"] =  FRM;
            registry["/FS"] =  FS;
            registry["/FT"] =  FT;

            registry["/FullScreen"] = FullScreen;
            registry["/Function"] = Function;
            registry["/Functions"] = Functions;
            registry["/FunctionType"] = FunctionType;
            registry["/Gamma"] = Gamma;
            registry["/GBK"] = GBK;
            registry["/Glitter"] = Glitter;
            registry["/GoTo"] = GoTo;
            registry["/GoToE"] = GoToE;
            registry["/GoToR"] = GoToR;
            registry["/Group"] = Group;
            // /GTS_PDFA1 keeps its underscore in both key and field name. An inner underscore is a
            // legal identifier character, so key and field are spelled alike apart from the slash.
            registry["/GTS_PDFA1"] = GTS_PDFA1;
            registry["/GTS_PDFX"] = GTS_PDFX;
            registry["/GTS_PDFXVersion"] = GTS_PDFXVersion;
            // /H and /H2 through /H6 are registered, but /H1 is not. A lookup of "/H1" misses and
            // returns a new name.
            registry["/H"] = H;
            registry["/H2"] = H2;
            registry["/H3"] = H3;
            registry["/H4"] = H4;
            registry["/H5"] = H5;
            registry["/H6"] = H6;
            registry["/HAlign"] = HAlign;
            registry["/Height"] = Height;
            // /Helv and /Helvetica are distinct keys. The shorter one is not treated as an
            // abbreviation of the longer.
            registry["/Helv"] = Helv;
            registry["/Helvetica"] = Helvetica;
            registry["/Helvetica-Bold"] = HelveticaBold;
            registry["/Helvetica-Oblique"] = HelveticaOblique;
            registry["/Helvetica-BoldOblique"] = HelveticaBoldOblique;
            registry["/Hid"] = Hid;
            registry["/Hide"] = Hide;
            registry["/HideMenubar"] = HideMenubar;
            registry["/HideToolbar"] = HideToolbar;
            registry["/HideWindowUI"] = HideWindowUI;
            registry["/Highlight"] = Highlight;
            registry["/HOffset"] = HOffset;
            registry["/I"] = I;
            registry["/IC"] = IC;
            registry["/ICCBased"] = ICCBased;
            registry["/ID"] = ID;
            registry["/Identity"] = Identity;
            // /Identity, /Identity-H and /Identity-V are three entries. "/Identity-H" returns
            // IdentityH, while "/IdentityH" misses. /OneByteIdentityH in RegisterUnsortedNames has
            // no hyphen at all, so each name's spelling has to be checked on its own.
            registry["/Identity-H"] = IdentityH;
            registry["/Identity-V"] = IdentityV;
            registry["/IF"] =  IF;
            registry["/Image"] = Image;
            registry["/ImageB"] = ImageB;
            registry["/ImageC"] = ImageC;
            registry["/ImageI"] = ImageI;
            registry["/ImageMask"] = ImageMask;
            registry["/IN"] =  IN;
            registry["/Index"] = Index;
            registry["/Indexed"] = Indexed;
            registry["/Info"]  = Info;
            registry["/Ink"] = Ink;
            registry["/InkList"] = InkList;
            registry["/Instances"] = Instances;
            registry["/ImportData"] = ImportData;
            registry["/Intent"] = Intent;
            registry["/Interpolate"] = Interpolate;
            registry["/IsMap"] = IsMap;
            registry["/IRT"] = IRT;
            registry["/ItalicAngle"] = ItalicAngle;
            registry["/ITXT"] = ITXT;
            registry["/IX"] = IX;
            registry["/JavaScript"] = JavaScript;
            registry["/JBIG2Decode"] = JBIG2Decode;
            registry["/JBIG2Globals"] = JBIG2Globals;
            registry["/JPXDecode"] = JPXDecode;
            registry["/JS"] = JS;
            registry["/K"] = K;
            registry["/Keywords"] = Keywords;
            registry["/Kids"] = Kids;
            registry["/L"] = L;
            registry["/L2R"] = L2R;
            registry["/Lab"] = Lab;
            registry["/Lang"] = Lang;
            registry["/Language"] = Language;
            registry["/Last"] = Last;
            registry["/LastChar"] = LastChar;
            registry["/LastPage"] = LastPage;
            registry["/Launch"] = Launch;
            registry["/Leading"] = Leading;
            registry["/Lbl"] = Lbl;
            registry["/LBody"] = LBody;
            registry["/LE"] = LE;
            // /Length, /Length1, /Length2 and /Length3 are four keys. The digit is part of the
            // key, so "/Length4" is not found.
            registry["/Length"] = Length;
            registry["/Length1"] = Length1;
            registry["/Length2"] = Length2;
            registry["/Length3"] = Length3;
            registry["/LI"] = LI;
            registry["/Limits"] = Limits;
            registry["/Line"] = Line;
            registry["/Linear"] = Linear;
            registry["/Link"] = Link;
            registry["/ListMode"] = ListMode;
            registry["/Location"] = Location;
            registry["/Lock"] = Lock;
            registry["/Locked"] = Locked;
            registry["/LS"] = LS;
            registry["/LZWDecode"] = LZWDecode;
            registry["/M"] = M;
            registry["/Material"] = Material;
            registry["/Matrix"] = Matrix;
            registry["/MacExpertEncoding"] = MacExpertEncoding;
            registry["/MacRomanEncoding"] = MacRomanEncoding;
            registry["/Marked"] = Marked;
            registry["/MarkInfo"] = MarkInfo;
            registry["/Mask"]  = Mask;
            // /max and /Max, like /min and /Min in RegisterNamesMetadataToReference, are separate
            // entries that differ only in case.
            registry["/max"] = max;
            // /max and /Max are written one after the other but target different keys, so the
            // second write does not overwrite the first.
            registry["/Max"] = Max;
            registry["/MaxLen"] = MaxLen;
            registry["/MaxWidth"] = MaxWidth;
            registry["/MediaBox"] = MediaBox;
            registry["/MCD"] = MCD;
            registry["/MCID"] = MCID;
            registry["/MCR"] = MCR;
        }

        /// <summary>
        /// Registers the alphabetical run from /Metadata through /Reference.
        /// RegisterNamesRegistryToTrueType picks up at /Registry.
        /// </summary>
        private static void RegisterNamesMetadataToReference()
        {
            registry["/Metadata"] = Metadata;
            // /min and /Min are two keys written back to back. A lookup of "/MIN" matches neither
            // and returns a new name.
            registry["/min"] = min;
            registry["/Min"] = Min;
            registry["/MissingWidth"] = MissingWidth;
            registry["/MK"] = MK;
            registry["/MMType1"] = MMType1;
            registry["/ModDate"] = ModDate;
            registry["/MR"] = MR;
            registry["/MS"] = MS;
            registry["/Multiply"] = Multiply;
            // /N and the lowercase /n0 through /n4 are six keys. "/N0" with a capital N is not
            // registered and misses.
            registry["/N"] = N;
            registry["/n0"] = n0;
            registry["/n1"] = n1;
            registry["/n2"] = n2;
            registry["/n3"] = n3;
            registry["/n4"] = n4;
            registry["/NA"] = NA;
            registry["/Name"] = Name;
            registry["/Named"] = Named;
            registry["/Names"] = Names;
            registry["/Navigation"] = Navigation;
            registry["/NavigationPane"] = NavigationPane;
            registry["/Near"] = Near;
            registry["/NeedAppearances"] = NeedAppearances;
            registry["/NewWindow"] = NewWindow;
            registry["/Next"] = Next;
            registry["/NextPage"] = NextPage;
            registry["/NM"] = NM;
            registry["/None"] = None;
            registry["/NonFullScreenPageMode"] = NonFullScreenPageMode;
            registry["/NonStruct"] = NonStruct;
            registry["/Note"] = Note;
            registry["/NumCopies"] = NumCopies;
            registry["/Nums"] = Nums;
            // /Obj and /OBJR differ in case as well as length, so each lookup must match one of
            // these spellings exactly.
            registry["/O"] = O;
            registry["/Obj"] = Obj;
            registry["/OBJR"] = OBJR;
            registry["/ObjStm"] = ObjStm;
            registry["/OC"] = OC;
            registry["/OCG"] = OCG;
            registry["/OCGs"] = OCGs;
            registry["/OCMD"] = OCMD;
            registry["/OCProperties"] = OCProperties;
            registry["/Off"] = Off;
            // /Off and /OFF are both kept as separate case-sensitive keys.
            registry["/OFF"] = OFF;
            // /ON is uppercase while /Off is mixed case. "/On" is not registered and yields a new
            // name.
            registry["/ON"] = ON;
            registry["/OneColumn"] = OneColumn;
            registry["/Open"] = Open;
            registry["/OpenAction"] = OpenAction;
            registry["/OP"] = OP;
            // /op and /OP are different keys with different objects.
            registry["/op"] = op;
            registry["/OPM"] = OPM;
            registry["/Opt"] = Opt;
            registry["/Order"] = Order;
            registry["/Ordering"] = Ordering;
            registry["/Oscillating"] = Oscillating;
            registry["/Outlines"] = Outlines;
            registry["/OutputCondition"] = OutputCondition;
            registry["/OutputConditionIdentifier"] = OutputConditionIdentifier;
            registry["/OutputIntent"] = OutputIntent;
            registry["/OutputIntents"] = OutputIntents;
            registry["/P"] = P;
            registry["/Page"] = Page;
            registry["/PageLabels"] = PageLabels;
            registry["/PageLayout"] = PageLayout;
            registry["/PageMode"] = PageMode;
            registry["/Pages"] = Pages;
            registry["/PaintType"] = PaintType;
            registry["/Panose"] = Panose;
            registry["/Params"] = Params;
            registry["/Parent"] = Parent;
            registry["/ParentTree"] = ParentTree;
            registry["/PassContextClick"] = PassContextClick;
            registry["/Pattern"] = Pattern;
            registry["/PatternType"] = PatternType;
            registry["/PC"] = PC;
            registry["/PDF"] = PDF;
            // The key is "/PDFDocEncoding", but the field it maps to is PdfDocEncoding, with
            // different casing. Callers must use the key's spelling, because "/PdfDocEncoding"
            // misses.
            registry["/PDFDocEncoding"] = PdfDocEncoding;
            registry["/Perceptual"] = Perceptual;
            registry["/Perms"] = Perms;
            registry["/Pg"] = Pg;
            registry["/PI"] = PI;
            registry["/PickTrayByPdfSize"] = PickTrayByPdfSize; 
            registry["/PlayCount"] = PlayCount;
            registry["/PO"] = PO;
            registry["/Polygon"] = Polygon;
            registry["/PolyLine"] = PolyLine;
            registry["/Popup"] = Popup;
            registry["/Position"] = Position;
            registry["/Predictor"] = Predictor;
            registry["/Preferred"] = Preferred;
            registry["/Presentation"] = Presentation;
            registry["/PreserveRB"] = PreserveRB;
            registry["/Prev"] = Prev;
            registry["/PrevPage"] = PrevPage;
            registry["/Print"] = Print;
            registry["/PrintArea"] = PrintArea;
            registry["/PrintClip"] = PrintClip;
            registry["/PrintPageRange"] = PrintPageRange;
            registry["/PrintScaling"] = PrintScaling;
            registry["/PrintState"] = PrintState;
            registry["/Private"] = Private;
            registry["/ProcSet"] = ProcSet;
            registry["/Producer"] = Producer;
            registry["/Properties"] = Properties;
            registry["/PS"] = PS;
            registry["/PushPin"] = PushPin;
            registry["/PV"] = PV;
            registry["/Q"] = Q;
            registry["/QuadPoints"] = QuadPoints;
            registry["/Quote"] = Quote;
            registry["/R"] = R;
            registry["/R2L"] = R2L;
            registry["/Range"] = Range;
            registry["/RC"] = RC;
            registry["/RBGroups"] = RBGroups;
            registry["/Reason"] = Reason;
            registry["/Recipients"] = Recipients;
            registry["/Rect"] = Rect;
            registry["/Reference"] = Reference;
        }

        /// <summary>
        /// Registers the alphabetical run from /Registry through /TrueType. RegisterNamesTUToZoom picks
        /// up at /TU.
        /// </summary>
        private static void RegisterNamesRegistryToTrueType()
        {
            // Registry, with a capital R, is the static name field used as the value. The
            // lowercase registry is the dictionary. C# names are case-sensitive, so the two never
            // clash.
            registry["/Registry"] = Registry;
            registry["/RegistryName"] = RegistryName;
            registry["/RelativeColorimetric"] = RelativeColorimetric;
            registry["/Rendition"] = Rendition;
            registry["/ResetForm"] = ResetForm;
            registry["/Resources"] = Resources; 
            registry["/RI"] = RI;
            // /RichMedia and the thirteen keys that extend it below are all separate entries.
            // /RichMediaSettings, for instance, never resolves to the shorter /Settings key
            // written later in this helper.
            registry["/RichMedia"] = RichMedia;
            registry["/RichMediaActivation"] = RichMediaActivation; 
            registry["/RichMediaAnimation"] = RichMediaAnimation;
            registry["/RichMediaCommand"] = RichMediaCommand;
            registry["/RichMediaConfiguration"] = RichMediaConfiguration;
            registry["/RichMediaContent"] = RichMediaContent;
            registry["/RichMediaDeactivation"] = RichMediaDeactivation;
            registry["/RichMediaExecute"] = RichMediaExecute;            
            registry["/RichMediaInstance"] =  RichMediaInstance;
            registry["/RichMediaParams"] = RichMediaParams;
            registry["/RichMediaPosition"] = RichMediaPosition;
            registry["/RichMediaPresentation"] = RichMediaPresentation;
            registry["/RichMediaSettings"] = RichMediaSettings;
            registry["/RichMediaWindow"] = RichMediaWindow;
            registry["/RM"] = RM;
            registry["/RoleMap"] = RoleMap;
            registry["/Root"] = Root;
            registry["/Rotate"] = Rotate;
            registry["/Rows"] = Rows;
            registry["/RT"] = RT;
            registry["/RunLengthDecode"] = RunLengthDecode;
            registry["/RV"] = RV;
            registry["/S"] = S;
            registry["/Saturation"] = Saturation;
            registry["/SA"] = SA;
            registry["/SC"] = SC;
            registry["/Schema"] = Schema;
            registry["/Screen"] = Screen;
            registry["/Scripts"] = Scripts;
            registry["/Sect"] = Sect;
            registry["/Separation"] = Separation;
            registry["/SetOCGState"] = SetOCGState;
            registry["/Settings"] =  Settings;
            registry["/Shading"] = Shading;
            registry["/ShadingType"] = ShadingType;
            // The field name drops the hyphen, while the key keeps it as in the constructor text.
            registry["/Shift-JIS"] = ShiftJIS;
            // /Sig, /SigFlags, /SigRef and /SigFieldLock from RegisterUnsortedNames are four
            // distinct keys that share a prefix.
            registry["/Sig"] = Sig;
            registry["/SigFlags"] = SigFlags;
            registry["/SigRef"] = SigRef;
            registry["/Simplex"] = Simplex;
            registry["/SinglePage"] = SinglePage;
            registry["/Size"] = Size;
            registry["/SMask"] = SMask;
            registry["/Sort"] = Sort;
            registry["/Sound"] = Sound;
            registry["/Span"] = Span;
            registry["/Speed"] = Speed;
            registry["/Split"] = Split;
            registry["/Square"] = Square;
            registry["/Squiggly"] = Squiggly;
            registry["/St"] = St;
            registry["/Stamp"] = Stamp;
            registry["/Standard"] = Standard;
            registry["/State"] = State;
            registry["/StateModel"] = StateModel;
            registry["/StdCF"] = StdCF;
            registry["/StemH"] = StemH;
            registry["/StemV"] = StemV;
            registry["/StmF"] = StmF;
            registry["/StrF"] = StrF;
            registry["/StrikeOut"] = StrikeOut;
            registry["/StructParent"] = StructParent;
            registry["/StructParents"] = StructParents;
            registry["/StructTreeRoot"] = StructTreeRoot;
            registry["/Style"] = Style;
            registry["/SubFilter"] = SubFilter;
            registry["/Subj"] = Subj;
            registry["/Subject"] = Subject;
            registry["/SubmitForm"] = SubmitForm;
            registry["/Subtype"] = Subtype;
            registry["/Supplement"] = Supplement;
            registry["/SV"] = SV;
            registry["/SW"] = SW;
            registry["/Symbol"] = Symbol;
            registry["/T"] = T;
            registry["/TA"] = TA;
            registry["/Table"] = Table;
            registry["/Tabs"] = Tabs;
            // /TBody, /TFoot and /THead mix upper and lower case, so "/Tbody" or "/TBODY" misses
            // and returns a new name.
            registry["/TBody"] = TBody;
            registry["/TD"] = TD;
            registry["/Text"] = Text;
            registry["/TF"] =  TF;
            registry["/TFoot"] = TFoot;
            registry["/TH"] = TH;
            registry["/THead"] = THead;
            registry["/Thumb"] = Thumb;
            registry["/Threads"] = Threads; 
            registry["/TI"] = TI;
            registry["/Time"] = Time;
            registry["/TilingType"] = TilingType;
            // The Times names follow the same hyphen rule as Courier and Helvetica.
            // "/Times-Italic" returns TimesItalic, while "/TimesItalic" misses.
            registry["/Times-Roman"] = TimesRoman;
            registry["/Times-Bold"] = TimesBold;
            registry["/Times-Italic"] = TimesItalic;
            registry["/Times-BoldItalic"] = TimesBoldItalic;
            registry["/Title"] = Title;
            registry["/TK"] = TK;
            registry["/TM"] = TM;
            registry["/TOC"] = TOC;
            registry["/TOCI"] =  TOCI;
            registry["/Toggle"] = Toggle;
            registry["/Toolbar"] = Toolbar;
            registry["/ToUnicode"] = ToUnicode;
            registry["/TP"] = TP;
            registry["/TR"] = TR;
            registry["/TR2"] = TR2;
            registry["/Trans"] = Trans;
            registry["/TransformParams"] = TransformParams;
            registry["/TransformMethod"] = TransformMethod;
            registry["/Transparency"] = Transparency;
            registry["/Transparent"] = Transparent;
            registry["/Trapped"] = Trapped;
            registry["/TrimBox"] = TrimBox;
            registry["/TrueType"] = TrueType;

         }

        /// <summary>
        /// Registers the alphabetical run from /TU through /Zoom.
        /// </summary>
        private static void RegisterNamesTUToZoom()
        {
            registry["/TU"] = TU;
            registry["/TwoColumnLeft"] = TwoColumnLeft;
            registry["/TwoColumnRight"] = TwoColumnRight;
            registry["/TwoPageLeft"] = TwoPageLeft;
            registry["/TwoPageRight"] = TwoPageRight;
            registry["/Tx"] = Tx;
            registry["/Type"] = Type;
            // /Type0, /Type1 and /Type3 are registered, but /Type2 is not. "/Type2" misses and
            // returns a new name rather than any of these fields.
            registry["/Type0"] = Type0;
            registry["/Type1"] = Type1;
            registry["/Type3"] = Type3;
            registry["/U"] = U;
            registry["/U3D"] = U3D;
            registry["/U3DPath"] = U3DPath;
            registry["/UF"] = UF; 
            registry["/UHC"] = UHC; 
            registry["/Underline"] = Underline;
            registry["/UR"] = UR;
            registry["/UR3"] = UR3;
            registry["/URI"] = URI;
            registry["/URL"] = URL;
            registry["/Usage"] = Usage;
            registry["/UseAttachments"] = UseAttachments;
            registry["/UseNone"] = UseNone;
            registry["/UseOC"] = UseOC;
            registry["/UseOutlines"] = UseOutlines;
            registry["/User"] = User; 
            registry["/UserProperties"] = UserProperties;
            registry["/UserUnit"] = UserUnit;
            registry["/UseThumbs"] = UseThumbs;
            registry["/V"] = V;
            registry["/V2"] = V2;
            registry["/VA"] = VA;
            registry["/VAlign"] = VAlign;
            registry["/Version"] = Version;
            registry["/Vertices"] = Vertices;
            registry["/Video"] = Video;
            registry["/View"] = View;
            registry["/Views"] = Views;
            registry["/ViewArea"] = ViewArea;
            registry["/ViewClip"] = ViewClip;
            registry["/ViewerPreferences"] = ViewerPreferences;
            registry["/ViewState"] =  ViewState;
            registry["/VisiblePages"] = VisiblePages;
            registry["/VOffset"] =  VOffset;
            registry["/W"] = W;
            registry["/W2"] = W2;
            registry["/Warichu"] = Warichu;
            registry["/WC"] = WC;
            registry["/Widget"] = Widget;
            registry["/Width"] = Width;
            registry["/Widths"] = Widths;
            registry["/Win"] = Win;
            registry["/WinAnsiEncoding"] = WinAnsiEncoding;
            registry["/Window"] = Window;
            registry["/Windowed"] = Windowed;
            registry["/Wipe"] = Wipe;
            registry["/WhitePoint"] = WhitePoint;
            registry["/WP"] =  WP;
            registry["/WS"] =  WS;
            registry["/X"] = X;
            registry["/XA"] =  XA;
            registry["/XD"] =  XD;
            registry["/XFA"] =  XFA;
            registry["/XHeight"] = XHeight;
            registry["/XML"] =  XML;
            registry["/XN"] =  XN;
            registry["/XObject"] = XObject;
            registry["/XStep"] = XStep;
            registry["/XRef"] = XRef;
            registry["/XRefStm"] = XRefStm;
            registry["/XYZ"] = XYZ;
            registry["/YStep"] = YStep;
            // /ZaDb and /ZapfDingbats are separate keys with separate fields. A lookup never
            // relates the short form to the long one.
            registry["/ZaDb"] = ZaDb;
            registry["/ZapfDingbats"] = ZapfDingbats;
            // After /Zoom the table holds every key written by the seven helpers. A key written
            // twice would keep only the field from its later write.
            registry["/Zoom"] = Zoom;
        }

        /// <summary>
        /// Returns Matching PdfCosName structure that id is equal to specified name.
        /// </summary>
        /// <param name="inputKey">Name that should be matched.</param>
        public static PdfCosName GetMatchingName(string inputKey)
        {
            // Keys include the leading slash, so "Type" misses while "/Type" returns the shared
            // Type field. A null inputKey makes ContainsKey throw ArgumentNullException.
            if (registry.ContainsKey(inputKey))
            {
                // Returns the instance stored during type initialization, so repeated lookups of a
                // registered name give the same reference.
                return registry[inputKey];
            }

            // An unregistered name gets a new object on every call and is not added to registry, so
            // the registry never grows at run time. Two lookups of the same unknown text return
            // two distinct references.
            return new PdfCosName(inputKey);
        }
    }
}
