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
            // Must be assigned before the helpers run. Each helper writes into logID and would
            // throw NullReferenceException on a null dictionary.
            logID = new Dictionary<string, PdfCosName>();
            // The helpers add entries only through the indexer, which overwrites an existing key
            // instead of throwing as Add would. Call order therefore matters only if two helpers
            // write the same key, and then the later write wins.
            RegisterUnsortedNames();
            RegisterNames3DToContent();
            RegisterNamesContentsToForm();
            RegisterNamesFormTypeToMCR();
            RegisterNamesMetadataToReference();
            RegisterNamesRegistryToTrueType();
            // This is the last helper, and after it returns the registry is complete. Nothing
            // writes to logID again, and Dictionary supports concurrent readers
            // while no writer is active.
            RegisterNamesTUToZoom();
        }

        /// <summary>
        /// Registers the names declared at the top of PdfNames.KnownNames.cs, which are not in
        /// alphabetical order. Like every helper, it is private, called once from the static
        /// constructor, and needs logID to be non-null.
        /// </summary>
        private static void RegisterUnsortedNames()
        {
            logID["/VerticesPerRow"] = VerticesPerRow;
            logID["/BitsPerFlag"] = BitsPerFlag;
            logID["/RO"] = RO;
            logID["/OverlayText"] = OverlayText;
            logID["/Redact"] = Redact;
            logID["/VP"] = VP;
            logID["/Cloud"] = Cloud;
            logID["/LAT"] = LAT;
            logID["/LON"] = LON;
            // /ALT is a separate entry from /Alt, which RegisterNames3DToContent registers. The
            // case-sensitive keys keep the two apart.
            logID["/ALT"] = ALT;
            logID["/XPTS"] = XPTS;
            logID["/GPTS"] = GPTS;
            logID["/LPTS"] = LPTS;
            logID["/KM"] = KM;
            logID["/USFT"] = USFT;
            logID["/MI"] = MI;
            logID["/SQM"] = SQM;
            logID["/HA"] = HA;
            logID["/SQKM"] = SQKM;
            logID["/SQFT"] = SQFT;
            logID["/SQMI"] = SQMI;
            logID["/DEG"] = DEG;
            logID["/GRD"] = GRD;
            logID["/CMapName"] = CMapName;
            logID["/OneByteIdentityH"] = OneByteIdentityH;
            logID["/G"] = G;
            logID["/DigestMethod"] = DigestMethod;
            logID["/DocTimeStamp"] = DocTimeStamp;
            logID["/DSS"] = DSS;
            logID["/Certs"] = Certs;
            logID["/OCSPs"] = OCSPs;
            logID["/CRLs"] = CRLs;
            logID["/PubSec"] = PubSec;
            // The key keeps the lowercase letters and dots of the constructor text, so a lookup
            // must match it character for character.
            logID["/adbe.pkcs7.s5"] = AdbePkcs7S5;
            logID["/GCS"] = GCS;
            logID["/DCS"] = DCS;
            logID["/PDU"] = PDU;
            logID["/GEOGCS"] = GEOGCS;
            logID["/PROJCS"] = PROJCS;
            logID["/EPSG"] = EPSG;
            logID["/WKT"] = WKT;
            logID["/CXY"] = CXY;
            logID["/Y"] = Y;
            logID["/SS"] = SS;
            logID["/RD"] = RD;
            logID["/FD"] = FD;
            logID["/NumberFormat"] = NumberFormat;
            logID["/RL"] = RL;
            logID["/GEO"] = GEO;
            logID["/PtData"] = PtData;
            logID["/Measure"] = Measure;
            logID["/Viewport"] = Viewport;
            logID["/OS"] = OS;
            logID["/OB"] = OB;
            logID["/DIS"] = DIS;
            logID["/TB"] = TB;
            logID["/CV"] = CV;
            logID["/IV"] = IV;
            logID["/NP"] = NP;
            logID["/NR"] = NR;
            logID["/SigFieldLock"] = SigFieldLock;
            logID["/Yes"] = Yes;
            logID["/Child"] = Child;
            logID["/Folder"] = Folder;
            logID["/Folders"] = Folders;
            logID["/OnInstantiate"] = OnInstantiate;
            logID["/GoTo3DView"] = GoTo3DView;
            logID["/DeviceN"] = DeviceN;
            logID["/DefaultForPrinting"] = DefaultForPrinting;
            // /PickTrayByPDFSize and /PickTrayByPdfSize, registered in
            // RegisterNamesMetadataToReference, differ only in case. Both are stored, and each
            // returns its own object.
            logID["/PickTrayByPDFSize"] = PickTrayByPDFSize;
            logID["/Pagination"] = Pagination;
            logID["/BatesN"] = BatesN;
        }

        /// <summary>
        /// Registers /PieceInfo, /OPI, /Subtype2, /Ref and /Matte, then the alphabetical run from
        /// /3D through /Content. RegisterNamesContentsToForm picks up at /Contents.
        /// </summary>
        private static void RegisterNames3DToContent()
        {
            logID["/PieceInfo"] = PieceInfo;
            logID["/OPI"] = OPI;
            logID["/Subtype2"] = Subtype2;
            logID["/Ref"] = Ref;
            logID["/Matte"] = Matte;

            // A C# identifier cannot begin with a digit, so these fields carry a leading
            // underscore. The keys do not, so a lookup of "/3D" returns _3D.
            logID["/3D"] = _3D;
            logID["/3DA"] = _3DA;
            logID["/3DAnimationStyle"] = _3DAnimationStyle;
            logID["/3DBG"] = _3DBG;
            logID["/3DD"] = _3DD;
            logID["/3DRenderMode"] = _3DRenderMode;
            logID["/3DView"] = _3DView;
            logID["/A"] = A;
            logID["/AA"] = AA;
            logID["/AbsoluteColorimetric"] = AbsoluteColorimetric;
            logID["/AC"] = AC;
            logID["/AcroForm"] = AcroForm;
            logID["/Action"] = Action;
            logID["/Activation"] = Activation;
            logID["/ADBE"] = ADBE;
            logID["/ActualText"] = ActualText;
            logID["/AESV2"] = AESV2;
            logID["/AESV3"] = AESV3;
            logID["/AIS"] = AIS;
            logID["/All"] = All;
            logID["/AllPages"] = AllPages;
            logID["/Alt"] = Alt;
            logID["/Alternate"] = Alternate;
            logID["/Alternates"] = Alternates;
            logID["/AN"] = AN;
            logID["/Animation"] = Animation;
            logID["/Annot"] = Annot;
            logID["/Annots"] = Annots;
            logID["/AntiAlias"] = AntiAlias;
            logID["/AP"] = AP;
            logID["/AppDefault"] = AppDefault;
            logID["/Art"] = Art;
            logID["/ArtBox"] = ArtBox;
            logID["/Ascent"] = Ascent;
            logID["/AS"] = AS;
            logID["/ASCII85Decode"] = ASCII85Decode;
            logID["/ASCIIHexDecode"] = ASCIIHexDecode;
            logID["/Asset"] = Asset;
            logID["/Assets"] = Assets;
            logID["/AuthEvent"] = AuthEvent;
            logID["/Author"] = Author;
            logID["/AvgWidth"] = AvgWidth;
            logID["/B"] = B;
            logID["/Background"] = Background;
            logID["/BaseEncoding"] = BaseEncoding;
            logID["/BaseFont"] = BaseFont;
            logID["/BaseVersion"] = BaseVersion;
            logID["/BBox"] = BBox;
            logID["/BC"] = BC;
            logID["/BE"] = BE;
            logID["/BG"] = BG;
            logID["/BibEntry"] = BibEntry;
            logID["/BigFive"] = BigFive;
            logID["/Binding"] = Binding;
            logID["/BindingMaterialName"] = BindingMaterialName;
            logID["/BitsPerComponent"] = BitsPerComponent;
            logID["/BitsPerCoordinate"] = BitsPerCoordinate;
            logID["/BitsPerSample"] = BitsPerSample;
            logID["/Bl"] = Bl;
            logID["/BlackIs1"] = BlackIs1;
            logID["/BlackPoint"] = BlackPoint;
            logID["/BlockQuote"] = BlockQuote;
            logID["/BleedBox"] = BleedBox;
            logID["/Blinds"] = Blinds;
            logID["/BM"] = BM;
            logID["/Border"] = Border;
            logID["/Bounds"] = Bounds;
            logID["/Box"] = Box;
            logID["/BS"] = BS;
            logID["/Btn"] = Btn;
            logID["/ByteRange"] = ByteRange;
            logID["/C"] = C;
            logID["/C2W"] = C2W;
            logID["/C0"] = C0;
            logID["/C1"] = C1;
            logID["/CA"] = CA;
            // /ca and /CA are distinct keys under the ordinal comparer and map to different
            // objects. A case-insensitive comparer would merge them into one entry.
            logID["/ca"] = ca;
            logID["/CalGray"] = CalGray;
            logID["/CalRGB"] = CalRGB;
            logID["/CapHeight"] = CapHeight;
            logID["/Caption"] = Caption;
            logID["/Catalog"] = Catalog;
            logID["/Category"] = Category;
            logID["/CCITTFaxDecode"] = CCITTFaxDecode;
            logID["/Center"] = Center;
            logID["/CenterWindow"] = CenterWindow;
            logID["/Cert"] = Cert;
            logID["/CF"] = CF;
            logID["/CFM"] = CFM;
            logID["/Ch"] = Ch;
            logID["/CharProcs"] = CharProcs;
            logID["/CI"] = CI;
            logID["/CIDFontType0"] = CIDFontType0;
            logID["/CIDFontType2"] = CIDFontType2;
            logID["/CIDSet"] = CIDSet;
            logID["/CIDSystemInfo"] = CIDSystemInfo;
            logID["/CIDToGIDMap"] = CIDToGIDMap;
            logID["/Circle"] = Circle;
            logID["/CMD"] = CMD;
            logID["/CO"] = CO;
            logID["/Code"] = Code;
            logID["/Colors"] = Colors;
            logID["/ColorSpace"] = ColorSpace;
            logID["/Collection"] = Collection;
            logID["/CollectionField"] = CollectionField;
            logID["/CollectionItem"] = CollectionItem;
            logID["/CollectionSchema"] = CollectionSchema;            
            logID["/CollectionSort"] = CollectionSort;
            logID["/CollectionSubitem"] = CollectionSubitem;
            logID["/Columns"] = Columns;
            logID["/Condition"] = Condition;
            logID["/Configuration"] = Configuration;
            logID["/Configurations"] = Configurations;
            logID["/ContactInfo"] = ContactInfo;
            logID["/Content"] = Content;
        }

        /// <summary>
        /// Registers the alphabetical run from /Contents through /Form. RegisterNamesFormTypeToMCR
        /// picks up at /FormType.
        /// </summary>
        private static void RegisterNamesContentsToForm()
        {
            logID["/Contents"] = Contents;
            logID["/Coords"] = Coords;
            logID["/Count"] = Count;
            logID["/Courier"] = Courier;
            // An identifier cannot contain a hyphen, so the field name drops it. The key keeps it
            // to match the constructor text.
            logID["/Courier-Bold"] = CourierBold;
            logID["/Courier-Oblique"] = CourierOblique;
            logID["/Courier-BoldOblique"] = CourierBoldOblique;
            logID["/CreationDate"] = CreationDate;
            logID["/Creator"] = Creator;
            logID["/CreatorInfo"] = CreatorInfo;
            logID["/CropBox"] = CropBox;
            logID["/Crypt"] = Crypt;
            logID["/CS"] = CS;
            logID["/CT"] = CT;
            logID["/CuePoint"] = CuePoint;
            logID["/CuePoints"] = CuePoints;
            logID["/D"] = D;
            logID["/DA"] = DA;
            logID["/Data"] = Data;
            logID["/DC"] = DC;
            logID["/DCTDecode"] = DCTDecode;
            logID["/Deactivation"] = Deactivation;
            logID["/Decode"] = Decode;
            logID["/DecodeParms"] = DecodeParms;
            logID["/Default"] = Default;
            logID["/DefaultCryptFilter"] = DefaultCryptFilter;
            logID["/DefaultCMYK"] = DefaultCMYK;
            logID["/DefaultGray"] = DefaultGray;
            logID["/DefaultRGB"] = DefaultRGB;
            logID["/Desc"] = Desc;
            logID["/DescendantFonts"] = DescendantFonts;
            logID["/Descent"] = Descent;
            logID["/Dest"] = Dest;
            logID["/DestOutputProfile"] = DestOutputProfile;
            logID["/Dests"] = Dests;
            logID["/DeviceGray"] = DeviceGray;
            logID["/DeviceRGB"] = DeviceRGB;
            logID["/DeviceCMYK"] = DeviceCMYK;
            logID["/Di"] = Di;
            logID["/Differences"] = Differences;
            logID["/Dissolve"] = Dissolve;
            logID["/Direction"] = Direction;
            logID["/DisplayDocTitle"] = DisplayDocTitle;
            logID["/Div"] = Div;
            logID["/DL"] = DL;
            logID["/Dm"] = Dm;
            logID["/DocMDP"] = DocMDP;
            logID["/DocOpen"] = DocOpen;
            logID["/Domain"] = Domain;
            logID["/DP"] = DP;
            logID["/Draft"] = Draft;
            logID["/DR"] = DR;
            logID["/DS"] = DS;
            logID["/Dur"] = Dur;
            logID["/Duplex"] = Duplex;
            logID["/DuplexFlipShortEdge"] = DuplexFlipShortEdge;
            logID["/DuplexFlipLongEdge"] = DuplexFlipLongEdge;
            logID["/DV"] = DV;
            logID["/DW"] = DW;
            logID["/E"] = E;
            logID["/EA"] = EA;
            logID["/EarlyChange"] = EarlyChange;
            logID["/EF"] = EF;
            logID["/EFF"] = EFF;
            logID["/EFOpen"] = EFOpen;
            logID["/Embedded"] = Embedded;
            logID["/EmbeddedFile"] = EmbeddedFile;
            logID["/EmbeddedFiles"] = EmbeddedFiles;
            logID["/Encode"] = Encode;
            logID["/EncodedByteAlign"] = EncodedByteAlign;
            logID["/Encoding"] = Encoding;
            logID["/Encrypt"] = Encrypt;
            logID["/EncryptMetadata"] = EncryptMetadata;
            logID["/EndOfBlock"] = EndOfBlock;
            logID["/EndOfLine"] = EndOfLine;
            logID["/Extend"] = Extend;
            logID["/Extensions"] = Extensions;
            logID["/ExtensionLevel"] = ExtensionLevel;
            logID["/ExtGState"] = ExtGState;
            logID["/Export"] = Export;
            logID["/ExportState"] = ExportState;
            logID["/Event"] = Event;
            logID["/F"] = F;
            logID["/Far"] = Far;
            logID["/FB"] = FB;
            logID["/FC"] = FC;
            logID["/FDecodeParms"] = FDecodeParms;
            logID["/FDF"] = FDF;
            logID["/Ff"] = Ff;
            logID["/FFilter"] = FFilter;
            logID["/Fields"] = Fields;
            logID["/FileAttachment"] = FileAttachment;
            logID["/Filespec"] = Filespec;
            logID["/Filter"] = Filter;
            logID["/First"] = First;
            logID["/FirstChar"] = FirstChar;
            logID["/FirstPage"] = FirstPage;
            logID["/Fit"] = Fit;
            logID["/FitH"] = FitH;
            logID["/FitV"] = FitV;
            logID["/FitR"] = FitR;
            logID["/FitB"] = FitB;
            logID["/FitBH"] = FitBH;
            logID["/FitBV"] = FitBV;
            logID["/FitWindow"] = FitWindow;
            logID["/Flags"] = Flags;
            logID["/Flash"] = Flash;
            logID["/FlashVars"] = FlashVars;
            logID["/FlateDecode"] = FlateDecode;
            logID["/Fo"] = Fo;
            logID["/Font"] = Font;
            logID["/FontBBox"] = FontBBox;
            logID["/FontDescriptor"] = FontDescriptor;
            logID["/FontFile"] = FontFile;
            logID["/FontFile2"] = FontFile2;
            logID["/FontFile3"] = FontFile3;
            logID["/FontMatrix"] = FontMatrix;
            logID["/FontName"] = FontName;
            logID["/Foreground"] = Foreground;
            logID["/Form"] = Form;
        }

        /// <summary>
        /// Registers the alphabetical run from /FormType through /MCR. RegisterNamesMetadataToReference
        /// picks up at /Metadata.
        /// </summary>
        private static void RegisterNamesFormTypeToMCR()
        {
            logID["/FormType"] = FormType;
            logID["/FOV"] =  FOV;
            logID["/FreeText"] = FreeText;
            logID["/FRM"] =  FRM;
            logID["/FS"] =  FS;
            logID["/FT"] =  FT;

            logID["/FullScreen"] = FullScreen;
            logID["/Function"] = Function;
            logID["/Functions"] = Functions;
            logID["/FunctionType"] = FunctionType;
            logID["/Gamma"] = Gamma;
            logID["/GBK"] = GBK;
            logID["/Glitter"] = Glitter;
            logID["/GoTo"] = GoTo;
            logID["/GoToE"] = GoToE;
            logID["/GoToR"] = GoToR;
            logID["/Group"] = Group;
            logID["/GTS_PDFA1"] = GTS_PDFA1;
            logID["/GTS_PDFX"] = GTS_PDFX;
            logID["/GTS_PDFXVersion"] = GTS_PDFXVersion;
            logID["/H"] = H;
            logID["/H2"] = H2;
            logID["/H3"] = H3;
            logID["/H4"] = H4;
            logID["/H5"] = H5;
            logID["/H6"] = H6;
            logID["/HAlign"] = HAlign;
            logID["/Height"] = Height;
            logID["/Helv"] = Helv;
            logID["/Helvetica"] = Helvetica;
            logID["/Helvetica-Bold"] = HelveticaBold;
            logID["/Helvetica-Oblique"] = HelveticaOblique;
            logID["/Helvetica-BoldOblique"] = HelveticaBoldOblique;
            logID["/Hid"] = Hid;
            logID["/Hide"] = Hide;
            logID["/HideMenubar"] = HideMenubar;
            logID["/HideToolbar"] = HideToolbar;
            logID["/HideWindowUI"] = HideWindowUI;
            logID["/Highlight"] = Highlight;
            logID["/HOffset"] = HOffset;
            logID["/I"] = I;
            logID["/IC"] = IC;
            logID["/ICCBased"] = ICCBased;
            logID["/ID"] = ID;
            logID["/Identity"] = Identity;
            logID["/Identity-H"] = IdentityH;
            logID["/Identity-V"] = IdentityV;
            logID["/IF"] =  IF;
            logID["/Image"] = Image;
            logID["/ImageB"] = ImageB;
            logID["/ImageC"] = ImageC;
            logID["/ImageI"] = ImageI;
            logID["/ImageMask"] = ImageMask;
            logID["/IN"] =  IN;
            logID["/Index"] = Index;
            logID["/Indexed"] = Indexed;
            logID["/Info"]  = Info;
            logID["/Ink"] = Ink;
            logID["/InkList"] = InkList;
            logID["/Instances"] = Instances;
            logID["/ImportData"] = ImportData;
            logID["/Intent"] = Intent;
            logID["/Interpolate"] = Interpolate;
            logID["/IsMap"] = IsMap;
            logID["/IRT"] = IRT;
            logID["/ItalicAngle"] = ItalicAngle;
            logID["/ITXT"] = ITXT;
            logID["/IX"] = IX;
            logID["/JavaScript"] = JavaScript;
            logID["/JBIG2Decode"] = JBIG2Decode;
            logID["/JBIG2Globals"] = JBIG2Globals;
            logID["/JPXDecode"] = JPXDecode;
            logID["/JS"] = JS;
            logID["/K"] = K;
            logID["/Keywords"] = Keywords;
            logID["/Kids"] = Kids;
            logID["/L"] = L;
            logID["/L2R"] = L2R;
            logID["/Lab"] = Lab;
            logID["/Lang"] = Lang;
            logID["/Language"] = Language;
            logID["/Last"] = Last;
            logID["/LastChar"] = LastChar;
            logID["/LastPage"] = LastPage;
            logID["/Launch"] = Launch;
            logID["/Leading"] = Leading;
            logID["/Lbl"] = Lbl;
            logID["/LBody"] = LBody;
            logID["/LE"] = LE;
            logID["/Length"] = Length;
            logID["/Length1"] = Length1;
            logID["/Length2"] = Length2;
            logID["/Length3"] = Length3;
            logID["/LI"] = LI;
            logID["/Limits"] = Limits;
            logID["/Line"] = Line;
            logID["/Linear"] = Linear;
            logID["/Link"] = Link;
            logID["/ListMode"] = ListMode;
            logID["/Location"] = Location;
            logID["/Lock"] = Lock;
            logID["/Locked"] = Locked;
            logID["/LS"] = LS;
            logID["/LZWDecode"] = LZWDecode;
            logID["/M"] = M;
            logID["/Material"] = Material;
            logID["/Matrix"] = Matrix;
            logID["/MacExpertEncoding"] = MacExpertEncoding;
            logID["/MacRomanEncoding"] = MacRomanEncoding;
            logID["/Marked"] = Marked;
            logID["/MarkInfo"] = MarkInfo;
            logID["/Mask"]  = Mask;
            // /max and /Max, like /min and /Min in RegisterNamesMetadataToReference, are separate
            // entries that differ only in case.
            logID["/max"] = max;
            logID["/Max"] = Max;
            logID["/MaxLen"] = MaxLen;
            logID["/MaxWidth"] = MaxWidth;
            logID["/MediaBox"] = MediaBox;
            logID["/MCD"] = MCD;
            logID["/MCID"] = MCID;
            logID["/MCR"] = MCR;
        }

        /// <summary>
        /// Registers the alphabetical run from /Metadata through /Reference.
        /// RegisterNamesRegistryToTrueType picks up at /Registry.
        /// </summary>
        private static void RegisterNamesMetadataToReference()
        {
            logID["/Metadata"] = Metadata;
            logID["/min"] = min;
            logID["/Min"] = Min;
            logID["/MissingWidth"] = MissingWidth;
            logID["/MK"] = MK;
            logID["/MMType1"] = MMType1;
            logID["/ModDate"] = ModDate;
            logID["/MR"] = MR;
            logID["/MS"] = MS;
            logID["/Multiply"] = Multiply;
            logID["/N"] = N;
            logID["/n0"] = n0;
            logID["/n1"] = n1;
            logID["/n2"] = n2;
            logID["/n3"] = n3;
            logID["/n4"] = n4;
            logID["/NA"] = NA;
            logID["/Name"] = Name;
            logID["/Named"] = Named;
            logID["/Names"] = Names;
            logID["/Navigation"] = Navigation;
            logID["/NavigationPane"] = NavigationPane;
            logID["/Near"] = Near;
            logID["/NeedAppearances"] = NeedAppearances;
            logID["/NewWindow"] = NewWindow;
            logID["/Next"] = Next;
            logID["/NextPage"] = NextPage;
            logID["/NM"] = NM;
            logID["/None"] = None;
            logID["/NonFullScreenPageMode"] = NonFullScreenPageMode;
            logID["/NonStruct"] = NonStruct;
            logID["/Note"] = Note;
            logID["/NumCopies"] = NumCopies;
            logID["/Nums"] = Nums;
            logID["/O"] = O;
            logID["/Obj"] = Obj;
            logID["/OBJR"] = OBJR;
            logID["/ObjStm"] = ObjStm;
            logID["/OC"] = OC;
            logID["/OCG"] = OCG;
            logID["/OCGs"] = OCGs;
            logID["/OCMD"] = OCMD;
            logID["/OCProperties"] = OCProperties;
            logID["/Off"] = Off;
            // /Off and /OFF are both kept as separate case-sensitive keys.
            logID["/OFF"] = OFF;
            logID["/ON"] = ON;
            logID["/OneColumn"] = OneColumn;
            logID["/Open"] = Open;
            logID["/OpenAction"] = OpenAction;
            logID["/OP"] = OP;
            // /op and /OP are different keys with different objects.
            logID["/op"] = op;
            logID["/OPM"] = OPM;
            logID["/Opt"] = Opt;
            logID["/Order"] = Order;
            logID["/Ordering"] = Ordering;
            logID["/Oscillating"] = Oscillating;
            logID["/Outlines"] = Outlines;
            logID["/OutputCondition"] = OutputCondition;
            logID["/OutputConditionIdentifier"] = OutputConditionIdentifier;
            logID["/OutputIntent"] = OutputIntent;
            logID["/OutputIntents"] = OutputIntents;
            logID["/P"] = P;
            logID["/Page"] = Page;
            logID["/PageLabels"] = PageLabels;
            logID["/PageLayout"] = PageLayout;
            logID["/PageMode"] = PageMode;
            logID["/Pages"] = Pages;
            logID["/PaintType"] = PaintType;
            logID["/Panose"] = Panose;
            logID["/Params"] = Params;
            logID["/Parent"] = Parent;
            logID["/ParentTree"] = ParentTree;
            logID["/PassContextClick"] = PassContextClick;
            logID["/Pattern"] = Pattern;
            logID["/PatternType"] = PatternType;
            logID["/PC"] = PC;
            logID["/PDF"] = PDF;
            logID["/PDFDocEncoding"] = PdfDocEncoding;
            logID["/Perceptual"] = Perceptual;
            logID["/Perms"] = Perms;
            logID["/Pg"] = Pg;
            logID["/PI"] = PI;
            logID["/PickTrayByPdfSize"] = PickTrayByPdfSize; 
            logID["/PlayCount"] = PlayCount;
            logID["/PO"] = PO;
            logID["/Polygon"] = Polygon;
            logID["/PolyLine"] = PolyLine;
            logID["/Popup"] = Popup;
            logID["/Position"] = Position;
            logID["/Predictor"] = Predictor;
            logID["/Preferred"] = Preferred;
            logID["/Presentation"] = Presentation;
            logID["/PreserveRB"] = PreserveRB;
            logID["/Prev"] = Prev;
            logID["/PrevPage"] = PrevPage;
            logID["/Print"] = Print;
            logID["/PrintArea"] = PrintArea;
            logID["/PrintClip"] = PrintClip;
            logID["/PrintPageRange"] = PrintPageRange;
            logID["/PrintScaling"] = PrintScaling;
            logID["/PrintState"] = PrintState;
            logID["/Private"] = Private;
            logID["/ProcSet"] = ProcSet;
            logID["/Producer"] = Producer;
            logID["/Properties"] = Properties;
            logID["/PS"] = PS;
            logID["/PushPin"] = PushPin;
            logID["/PV"] = PV;
            logID["/Q"] = Q;
            logID["/QuadPoints"] = QuadPoints;
            logID["/Quote"] = Quote;
            logID["/R"] = R;
            logID["/R2L"] = R2L;
            logID["/Range"] = Range;
            logID["/RC"] = RC;
            logID["/RBGroups"] = RBGroups;
            logID["/Reason"] = Reason;
            logID["/Recipients"] = Recipients;
            logID["/Rect"] = Rect;
            logID["/Reference"] = Reference;
        }

        /// <summary>
        /// Registers the alphabetical run from /Registry through /TrueType. RegisterNamesTUToZoom picks
        /// up at /TU.
        /// </summary>
        private static void RegisterNamesRegistryToTrueType()
        {
            logID["/Registry"] = Registry;
            logID["/RegistryName"] = RegistryName;
            logID["/RelativeColorimetric"] = RelativeColorimetric;
            logID["/Rendition"] = Rendition;
            logID["/ResetForm"] = ResetForm;
            logID["/Resources"] = Resources; 
            logID["/RI"] = RI;
            logID["/RichMedia"] = RichMedia;
            logID["/RichMediaActivation"] = RichMediaActivation; 
            logID["/RichMediaAnimation"] = RichMediaAnimation;
            logID["/RichMediaCommand"] = RichMediaCommand;
            logID["/RichMediaConfiguration"] = RichMediaConfiguration;
            logID["/RichMediaContent"] = RichMediaContent;
            logID["/RichMediaDeactivation"] = RichMediaDeactivation;
            logID["/RichMediaExecute"] = RichMediaExecute;            
            logID["/RichMediaInstance"] =  RichMediaInstance;
            logID["/RichMediaParams"] = RichMediaParams;
            logID["/RichMediaPosition"] = RichMediaPosition;
            logID["/RichMediaPresentation"] = RichMediaPresentation;
            logID["/RichMediaSettings"] = RichMediaSettings;
            logID["/RichMediaWindow"] = RichMediaWindow;
            logID["/RM"] = RM;
            logID["/RoleMap"] = RoleMap;
            logID["/Root"] = Root;
            logID["/Rotate"] = Rotate;
            logID["/Rows"] = Rows;
            logID["/RT"] = RT;
            logID["/RunLengthDecode"] = RunLengthDecode;
            logID["/RV"] = RV;
            logID["/S"] = S;
            logID["/Saturation"] = Saturation;
            logID["/SA"] = SA;
            logID["/SC"] = SC;
            logID["/Schema"] = Schema;
            logID["/Screen"] = Screen;
            logID["/Scripts"] = Scripts;
            logID["/Sect"] = Sect;
            logID["/Separation"] = Separation;
            logID["/SetOCGState"] = SetOCGState;
            logID["/Settings"] =  Settings;
            logID["/Shading"] = Shading;
            logID["/ShadingType"] = ShadingType;
            // The field name drops the hyphen, while the key keeps it as in the constructor text.
            logID["/Shift-JIS"] = ShiftJIS;
            logID["/Sig"] = Sig;
            logID["/SigFlags"] = SigFlags;
            logID["/SigRef"] = SigRef;
            logID["/Simplex"] = Simplex;
            logID["/SinglePage"] = SinglePage;
            logID["/Size"] = Size;
            logID["/SMask"] = SMask;
            logID["/Sort"] = Sort;
            logID["/Sound"] = Sound;
            logID["/Span"] = Span;
            logID["/Speed"] = Speed;
            logID["/Split"] = Split;
            logID["/Square"] = Square;
            logID["/Squiggly"] = Squiggly;
            logID["/St"] = St;
            logID["/Stamp"] = Stamp;
            logID["/Standard"] = Standard;
            logID["/State"] = State;
            logID["/StateModel"] = StateModel;
            logID["/StdCF"] = StdCF;
            logID["/StemH"] = StemH;
            logID["/StemV"] = StemV;
            logID["/StmF"] = StmF;
            logID["/StrF"] = StrF;
            logID["/StrikeOut"] = StrikeOut;
            logID["/StructParent"] = StructParent;
            logID["/StructParents"] = StructParents;
            logID["/StructTreeRoot"] = StructTreeRoot;
            logID["/Style"] = Style;
            logID["/SubFilter"] = SubFilter;
            logID["/Subj"] = Subj;
            logID["/Subject"] = Subject;
            logID["/SubmitForm"] = SubmitForm;
            logID["/Subtype"] = Subtype;
            logID["/Supplement"] = Supplement;
            logID["/SV"] = SV;
            logID["/SW"] = SW;
            logID["/Symbol"] = Symbol;
            logID["/T"] = T;
            logID["/TA"] = TA;
            logID["/Table"] = Table;
            logID["/Tabs"] = Tabs;
            logID["/TBody"] = TBody;
            logID["/TD"] = TD;
            logID["/Text"] = Text;
            logID["/TF"] =  TF;
            logID["/TFoot"] = TFoot;
            logID["/TH"] = TH;
            logID["/THead"] = THead;
            logID["/Thumb"] = Thumb;
            logID["/Threads"] = Threads; 
            logID["/TI"] = TI;
            logID["/Time"] = Time;
            logID["/TilingType"] = TilingType;
            logID["/Times-Roman"] = TimesRoman;
            logID["/Times-Bold"] = TimesBold;
            logID["/Times-Italic"] = TimesItalic;
            logID["/Times-BoldItalic"] = TimesBoldItalic;
            logID["/Title"] = Title;
            logID["/TK"] = TK;
            logID["/TM"] = TM;
            logID["/TOC"] = TOC;
            logID["/TOCI"] =  TOCI;
            logID["/Toggle"] = Toggle;
            logID["/Toolbar"] = Toolbar;
            logID["/ToUnicode"] = ToUnicode;
            logID["/TP"] = TP;
            logID["/TR"] = TR;
            logID["/TR2"] = TR2;
            logID["/Trans"] = Trans;
            logID["/TransformParams"] = TransformParams;
            logID["/TransformMethod"] = TransformMethod;
            logID["/Transparency"] = Transparency;
            logID["/Transparent"] = Transparent;
            logID["/Trapped"] = Trapped;
            logID["/TrimBox"] = TrimBox;
            logID["/TrueType"] = TrueType;

         }

        /// <summary>
        /// Registers the alphabetical run from /TU through /Zoom.
        /// </summary>
        private static void RegisterNamesTUToZoom()
        {
            logID["/TU"] = TU;
            logID["/TwoColumnLeft"] = TwoColumnLeft;
            logID["/TwoColumnRight"] = TwoColumnRight;
            logID["/TwoPageLeft"] = TwoPageLeft;
            logID["/TwoPageRight"] = TwoPageRight;
            logID["/Tx"] = Tx;
            logID["/Type"] = Type;
            logID["/Type0"] = Type0;
            logID["/Type1"] = Type1;
            logID["/Type3"] = Type3;
            logID["/U"] = U;
            logID["/U3D"] = U3D;
            logID["/U3DPath"] = U3DPath;
            logID["/UF"] = UF; 
            logID["/UHC"] = UHC; 
            logID["/Underline"] = Underline;
            logID["/UR"] = UR;
            logID["/UR3"] = UR3;
            logID["/URI"] = URI;
            logID["/URL"] = URL;
            logID["/Usage"] = Usage;
            logID["/UseAttachments"] = UseAttachments;
            logID["/UseNone"] = UseNone;
            logID["/UseOC"] = UseOC;
            logID["/UseOutlines"] = UseOutlines;
            logID["/User"] = User; 
            logID["/UserProperties"] = UserProperties;
            logID["/UserUnit"] = UserUnit;
            logID["/UseThumbs"] = UseThumbs;
            logID["/V"] = V;
            logID["/V2"] = V2;
            logID["/VA"] = VA;
            logID["/VAlign"] = VAlign;
            logID["/Version"] = Version;
            logID["/Vertices"] = Vertices;
            logID["/Video"] = Video;
            logID["/View"] = View;
            logID["/Views"] = Views;
            logID["/ViewArea"] = ViewArea;
            logID["/ViewClip"] = ViewClip;
            logID["/ViewerPreferences"] = ViewerPreferences;
            logID["/ViewState"] =  ViewState;
            logID["/VisiblePages"] = VisiblePages;
            logID["/VOffset"] =  VOffset;
            logID["/W"] = W;
            logID["/W2"] = W2;
            logID["/Warichu"] = Warichu;
            logID["/WC"] = WC;
            logID["/Widget"] = Widget;
            logID["/Width"] = Width;
            logID["/Widths"] = Widths;
            logID["/Win"] = Win;
            logID["/WinAnsiEncoding"] = WinAnsiEncoding;
            logID["/Window"] = Window;
            logID["/Windowed"] = Windowed;
            logID["/Wipe"] = Wipe;
            logID["/WhitePoint"] = WhitePoint;
            logID["/WP"] =  WP;
            logID["/WS"] =  WS;
            logID["/X"] = X;
            logID["/XA"] =  XA;
            logID["/XD"] =  XD;
            logID["/XFA"] =  XFA;
            logID["/XHeight"] = XHeight;
            logID["/XML"] =  XML;
            logID["/XN"] =  XN;
            logID["/XObject"] = XObject;
            logID["/XStep"] = XStep;
            logID["/XRef"] = XRef;
            logID["/XRefStm"] = XRefStm;
            logID["/XYZ"] = XYZ;
            logID["/YStep"] = YStep;
            logID["/ZaDb"] = ZaDb;
            logID["/ZapfDingbats"] = ZapfDingbats;
            logID["/Zoom"] = Zoom;
        }

        /// <summary>
        /// Returns Matching PdfCosName structure that id is equal to specified name.
        /// </summary>
        /// <param name="inputKey">Name that should be matched.</param>
        public static PdfCosName GetMatchingName(string inputKey)
        {
            // Keys include the leading slash, so "Type" misses while "/Type" returns the shared
            // Type field. A null inputKey makes ContainsKey throw ArgumentNullException.
            if (logID.ContainsKey(inputKey))
            {
                // Returns the instance stored during type initialization, so repeated lookups of a
                // registered name give the same reference.
                return logID[inputKey];
            }

            // An unregistered name gets a new object on every call and is not added to logID, so
            // the registry never grows at run time. Two lookups of the same unknown text return
            // two distinct references.
            return new PdfCosName(inputKey);
        }
    }
}
