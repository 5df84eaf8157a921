using Mivoza.Pdf.Core.Cos;
using System.Collections.Generic;

namespace Mivoza.Pdf.Core
{
    /// <summary>
    /// Represents a registry of names that are known.
    /// </summary>
    public partial class PdfNames
    {
        private static Dictionary<string, PdfCosName> registry;
        /// <summary>
        /// /adbe.pkcs7.s5
        /// </summary>
        public static PdfCosName AdbePkcs7S5 = new PdfCosName("/adbe.pkcs7.s5");
        /// <summary>
        /// /PubSec
        /// </summary>
        public static PdfCosName PubSec = new PdfCosName("/PubSec");
        /// <summary>
        /// /Certs
        /// </summary>
        public static PdfCosName Certs = new PdfCosName("/Certs");
        /// <summary>
        /// /OCSPs
        /// </summary>
        public static PdfCosName OCSPs = new PdfCosName("/OCSPs");
        /// <summary>
        /// /CRLs
        /// </summary>
        public static PdfCosName CRLs = new PdfCosName("/CRLs");
        /// <summary>
        /// /DSS
        /// </summary>
        public static PdfCosName DSS = new PdfCosName("/DSS");
        /// <summary>
        /// /DocTimeStamp
        /// </summary>
        public static PdfCosName DocTimeStamp = new PdfCosName("/DocTimeStamp");
        /// <summary>
        /// /DigestMethod
        /// </summary>
        public static PdfCosName DigestMethod = new PdfCosName("/DigestMethod");
        /// <summary>
        /// /G
        /// </summary>
        public static PdfCosName G = new PdfCosName("/G");
        /// <summary>
        /// /CMapName
        /// </summary>
        public static PdfCosName CMapName = new PdfCosName("/CMapName");
        /// <summary>
        /// /OneByteIdentityH
        /// </summary>
        public static PdfCosName OneByteIdentityH = new PdfCosName("/OneByteIdentityH");
        /// <summary>
        /// /VerticesPerRow
        /// </summary>
        public static PdfCosName VerticesPerRow = new PdfCosName("/VerticesPerRow");
        /// <summary>
        /// /BitsPerFlag
        /// </summary>
        public static PdfCosName BitsPerFlag = new PdfCosName("/BitsPerFlag");
        /// <summary>
        /// /RO
        /// </summary>
        public static PdfCosName RO = new PdfCosName("/RO");
        /// <summary>
        /// /OverlayText
        /// </summary>
        public static PdfCosName OverlayText = new PdfCosName("/OverlayText");
        /// <summary>
        /// /Redact
        /// </summary>
        public static PdfCosName Redact = new PdfCosName("/Redact");
        /// <summary>
        /// /VP
        /// </summary>
        public static PdfCosName VP = new PdfCosName("/VP");
        /// <summary>
        /// /Cloud
        /// </summary>
        public static PdfCosName Cloud = new PdfCosName("/Cloud");
        /// <summary>
        /// /LAT
        /// </summary>
        public static PdfCosName LAT = new PdfCosName("/LAT");
        /// <summary>
        /// /LON
        /// </summary>
        public static PdfCosName LON = new PdfCosName("/LON");
        /// <summary>
        /// /ALT
        /// </summary>
        public static PdfCosName ALT = new PdfCosName("/ALT");
        /// <summary>
        /// /XPTS
        /// </summary>
        public static PdfCosName XPTS = new PdfCosName("/XPTS");
        /// <summary>
        /// /GPTS
        /// </summary>
        public static PdfCosName GPTS = new PdfCosName("/GPTS");
        /// <summary>
        /// /LPTS
        /// </summary>
        public static PdfCosName LPTS = new PdfCosName("/LPTS");
        /// <summary>
        /// /KM
        /// </summary>
        public static PdfCosName KM = new PdfCosName("/KM");
        /// <summary>
        /// /USFT
        /// </summary>
        public static PdfCosName USFT = new PdfCosName("/USFT");
        /// <summary>
        /// /MI
        /// </summary>
        public static PdfCosName MI = new PdfCosName("/MI");
        /// <summary>
        /// /SQM
        /// </summary>
        public static PdfCosName SQM = new PdfCosName("/SQM");
        /// <summary>
        /// /HA
        /// </summary>
        public static PdfCosName HA = new PdfCosName("/HA");
        /// <summary>
        /// /SQKM
        /// </summary>
        public static PdfCosName SQKM = new PdfCosName("/SQKM");
        /// <summary>
        /// /SQFT
        /// </summary>
        public static PdfCosName SQFT = new PdfCosName("/SQFT");
        /// <summary>
        /// /SQMI
        /// </summary>
        public static PdfCosName SQMI = new PdfCosName("/SQMI");
        /// <summary>
        /// /DEG
        /// </summary>
        public static PdfCosName DEG = new PdfCosName("/DEG");
        /// <summary>
        /// /GRD
        /// </summary>
        public static PdfCosName GRD = new PdfCosName("/GRD");
        /// <summary>
        /// /GCS
        /// </summary>
        public static PdfCosName GCS = new PdfCosName("/GCS");
        /// <summary>
        /// /DCS
        /// </summary>
        public static PdfCosName DCS = new PdfCosName("/DCS");
        /// <summary>
        /// /PDU
        /// </summary>
        public static PdfCosName PDU = new PdfCosName("/PDU");
        /// <summary>
        /// /GEOGCS
        /// </summary>
        public static PdfCosName GEOGCS = new PdfCosName("/GEOGCS");
        /// <summary>
        /// /PROJCS
        /// </summary>
        public static PdfCosName PROJCS = new PdfCosName("/PROJCS");
        /// <summary>
        /// /EPSG
        /// </summary>
        public static PdfCosName EPSG = new PdfCosName("/EPSG");
        /// <summary>
        /// /WKT
        /// </summary>
        public static PdfCosName WKT = new PdfCosName("/WKT");
        /// <summary>
        /// /CXY
        /// </summary>
        public static PdfCosName CXY = new PdfCosName("/CXY");
        /// <summary>
        /// /Y
        /// </summary>
        public static PdfCosName Y = new PdfCosName("/Y");
        /// <summary>
        /// /SS
        /// </summary>
        public static PdfCosName SS = new PdfCosName("/SS");
        /// <summary>
        /// /RD
        /// </summary>
        public static PdfCosName RD = new PdfCosName("/RD");
        /// <summary>
        /// /FD
        /// </summary>
        public static PdfCosName FD = new PdfCosName("/FD");
        /// <summary>
        /// /NumberFormat
        /// </summary>
        public static PdfCosName NumberFormat = new PdfCosName("/NumberFormat");
        /// <summary>
        /// /RL
        /// </summary>
        public static PdfCosName RL = new PdfCosName("/RL");
        /// <summary>
        /// /GEO
        /// </summary>
        public static PdfCosName GEO = new PdfCosName("/GEO");
        /// <summary>
        /// /PtData
        /// </summary>
        public static PdfCosName PtData = new PdfCosName("/PtData");
        /// <summary>
        /// /Measure
        /// </summary>
        public static PdfCosName Measure = new PdfCosName("/Measure");
        /// <summary>
        /// /Viewport
        /// </summary>
        public static PdfCosName Viewport = new PdfCosName("/Viewport");
        /// <summary>
        /// /Matte
        /// </summary>
        public static PdfCosName Matte = new PdfCosName("/Matte");
        /// <summary>
        /// /OPI
        /// </summary>
        public static PdfCosName OPI = new PdfCosName("/OPI");
        /// <summary>
        /// /Subtype2
        /// </summary>
        public static PdfCosName Subtype2 = new PdfCosName("/Subtype2");
        /// <summary>
        /// /Ref
        /// </summary>
        public static PdfCosName Ref = new PdfCosName("/Ref");
        /// <summary>
        /// /Pagination
        /// </summary>
        public static PdfCosName Pagination = new PdfCosName("/Pagination");
        /// <summary>
        /// /BatesN
        /// </summary>
        public static PdfCosName BatesN = new PdfCosName("/BatesN");
        /// <summary>
        /// /PieceInfo
        /// </summary>
        public static PdfCosName PieceInfo = new PdfCosName("/PieceInfo");
        /// <summary>
        /// /PickTrayByPDFSize
        /// </summary>
        public static PdfCosName PickTrayByPDFSize = new PdfCosName("/PickTrayByPDFSize");
        /// <summary>
        /// /DefaultForPrinting
        /// </summary>
        public static PdfCosName DefaultForPrinting = new PdfCosName("/DefaultForPrinting");
        /// <summary>
        /// /GoTo3DView
        /// </summary>
        public static PdfCosName GoTo3DView = new PdfCosName("/GoTo3DView");
        /// <summary>
        /// /OB
        /// </summary>
        public static PdfCosName OB = new PdfCosName("/OB");
        /// <summary>
        /// /OS
        /// </summary>
        public static PdfCosName OS = new PdfCosName("/OS");
        /// <summary>
        /// /DIS
        /// </summary>
        public static PdfCosName DIS = new PdfCosName("/DIS");
        /// <summary>
        /// /TB
        /// </summary>
        public static PdfCosName TB = new PdfCosName("/TB");
        /// <summary>
        /// /NP
        /// </summary>
        public static PdfCosName NP = new PdfCosName("/NP");
        /// <summary>
        /// /NR
        /// </summary>
        public static PdfCosName NR = new PdfCosName("/NR");
        /// <summary>
        /// /CV
        /// </summary>
        public static PdfCosName CV = new PdfCosName("/CV");
        /// <summary>
        /// /IV
        /// </summary>
        public static PdfCosName IV = new PdfCosName("/IV");
        /// <summary>
        /// /SigFieldLock
        /// </summary>
        public static PdfCosName SigFieldLock = new PdfCosName("/SigFieldLock");
        /// <summary>
        /// /Yes
        /// </summary>
        public static PdfCosName Yes = new PdfCosName("/Yes");
        /// <summary>
        /// /Child
        /// </summary>
        public static PdfCosName Child = new PdfCosName("/Child");
        /// <summary>
        /// /Folder
        /// </summary>
        public static PdfCosName Folder = new PdfCosName("/Folder");
        /// <summary>
        /// /Folders
        /// </summary>
        public static PdfCosName Folders = new PdfCosName("/Folders");
        /// <summary>
        /// /OnInstantiate
        /// </summary>
        public static PdfCosName OnInstantiate = new PdfCosName("/OnInstantiate");
        /// <summary>
        /// /DeviceN
        /// </summary>
        public static PdfCosName DeviceN = new PdfCosName("/DeviceN");
        /// <summary>
        /// /3D
        /// </summary>
        public static PdfCosName _3D = new PdfCosName("/3D");
        /// <summary>
        /// /3DA
        /// </summary>
        public static PdfCosName _3DA = new PdfCosName("/3DA");
        /// <summary>
        /// /3DAnimationStyle
        /// </summary>
        public static PdfCosName _3DAnimationStyle = new PdfCosName("/3DAnimationStyle");
        /// <summary>
        /// /3DBG
        /// </summary>
        public static PdfCosName _3DBG = new PdfCosName("/3DBG");
        /// <summary>
        /// /3DD
        /// </summary>
        public static PdfCosName _3DD = new PdfCosName("/3DD");
        /// <summary>
        /// /3DRenderMode
        /// </summary>
        public static PdfCosName _3DRenderMode = new PdfCosName("/3DRenderMode");
        /// <summary>
        /// /3DView
        /// </summary>
        public static PdfCosName _3DView = new PdfCosName("/3DView");
        /// <summary>
        /// /A
        /// </summary>
        public static PdfCosName A = new PdfCosName("/A");
        /// <summary>
        /// /AA
        /// </summary>
        public static PdfCosName AA = new PdfCosName("/AA");
        /// <summary>
        /// /AbsoluteColorimetric
        /// </summary>
        public static PdfCosName AbsoluteColorimetric = new PdfCosName("/AbsoluteColorimetric");
        /// <summary>
        /// /AC
        /// </summary>
        public static PdfCosName AC = new PdfCosName("/AC");
        /// <summary>
        /// /AcroForm
        /// </summary>
        public static PdfCosName AcroForm = new PdfCosName("/AcroForm");
        /// <summary>
        /// /Action
        /// </summary>
        public static PdfCosName Action = new PdfCosName("/Action");
        /// <summary>
        /// /Activation
        /// </summary>
        public static PdfCosName Activation = new PdfCosName("/Activation");
        /// <summary>
        /// /ADBE
        /// </summary>
        public static PdfCosName ADBE = new PdfCosName("/ADBE");
        /// <summary>
        /// /ActualText
        /// </summary>
        public static PdfCosName ActualText = new PdfCosName("/ActualText");
        /// <summary>
        /// /AESV2
        /// </summary>
        public static PdfCosName AESV2 = new PdfCosName("/AESV2");
        /// <summary>
        /// /AESV3
        /// </summary>
        public static PdfCosName AESV3 = new PdfCosName("/AESV3");
        /// <summary>
        /// /AIS
        /// </summary>
        public static PdfCosName AIS = new PdfCosName("/AIS");
        /// <summary>
        /// /All
        /// </summary>
        public static PdfCosName All = new PdfCosName("/All");
        /// <summary>
        /// /AllPages
        /// </summary>
        public static PdfCosName AllPages = new PdfCosName("/AllPages");
        /// <summary>
        /// /Alt
        /// </summary>
        public static PdfCosName Alt = new PdfCosName("/Alt");
        /// <summary>
        /// /Alternate
        /// </summary>
        public static PdfCosName Alternate = new PdfCosName("/Alternate");
        /// <summary>
        /// /Alternates
        /// </summary>
        public static PdfCosName Alternates = new PdfCosName("/Alternates");
        /// <summary>
        /// /AN
        /// </summary>
        public static PdfCosName AN = new PdfCosName("/AN");
        /// <summary>
        /// /Animation
        /// </summary>
        public static PdfCosName Animation = new PdfCosName("/Animation");
        /// <summary>
        /// /Annot
        /// </summary>
        public static PdfCosName Annot = new PdfCosName("/Annot");
        /// <summary>
        /// /Annots
        /// </summary>
        public static PdfCosName Annots = new PdfCosName("/Annots");
        /// <summary>
        /// /AntiAlias
        /// </summary>
        public static PdfCosName AntiAlias = new PdfCosName("/AntiAlias");
        /// <summary>
        /// /AP
        /// </summary>
        public static PdfCosName AP = new PdfCosName("/AP");
        /// <summary>
        /// /AppDefault
        /// </summary>
        public static PdfCosName AppDefault = new PdfCosName("/AppDefault");
        /// <summary>
        /// /Art
        /// </summary>
        public static PdfCosName Art = new PdfCosName("/Art");
        /// <summary>
        /// /ArtBox
        /// </summary>
        public static PdfCosName ArtBox = new PdfCosName("/ArtBox");
        /// <summary>
        /// /Ascent
        /// </summary>
        public static PdfCosName Ascent = new PdfCosName("/Ascent");
        /// <summary>
        /// /AS
        /// </summary>
        public static PdfCosName AS = new PdfCosName("/AS");
        /// <summary>
        /// /ASCII85Decode
        /// </summary>
        public static PdfCosName ASCII85Decode = new PdfCosName("/ASCII85Decode");
        /// <summary>
        /// /ASCIIHexDecode
        /// </summary>
        public static PdfCosName ASCIIHexDecode = new PdfCosName("/ASCIIHexDecode");
        /// <summary>
        /// /Asset
        /// </summary>
        public static PdfCosName Asset = new PdfCosName("/Asset");
        /// <summary>
        /// /Assets
        /// </summary>
        public static PdfCosName Assets = new PdfCosName("/Assets");
        /// <summary>
        /// /AuthEvent
        /// </summary>
        public static PdfCosName AuthEvent = new PdfCosName("/AuthEvent");
        /// <summary>
        /// /Author
        /// </summary>
        public static PdfCosName Author = new PdfCosName("/Author");
        /// <summary>
        /// /AvgWidth
        /// </summary>
        public static PdfCosName AvgWidth = new PdfCosName("/AvgWidth");
        /// <summary>
        /// /B
        /// </summary>
        public static PdfCosName B = new PdfCosName("/B");
        /// <summary>
        /// /Background
        /// </summary>
        public static PdfCosName Background = new PdfCosName("/Background");
        /// <summary>
        /// /BaseEncoding
        /// </summary>
        public static PdfCosName BaseEncoding = new PdfCosName("/BaseEncoding");
        /// <summary>
        /// /BaseFont
        /// </summary>
        public static PdfCosName BaseFont = new PdfCosName("/BaseFont");
        /// <summary>
        /// /BaseVersion
        /// </summary>
        public static PdfCosName BaseVersion = new PdfCosName("/BaseVersion");
        /// <summary>
        /// /BBox
        /// </summary>
        public static PdfCosName BBox = new PdfCosName("/BBox");
        /// <summary>
        /// /BC
        /// </summary>
        public static PdfCosName BC = new PdfCosName("/BC");
        /// <summary>
        /// /BE
        /// </summary>
        public static PdfCosName BE = new PdfCosName("/BE");
        /// <summary>
        /// /BG
        /// </summary>
        public static PdfCosName BG = new PdfCosName("/BG");
        /// <summary>
        /// /BibEntry
        /// </summary>
        public static PdfCosName BibEntry = new PdfCosName("/BibEntry");
        /// <summary>
        /// /BigFive
        /// </summary>
        public static PdfCosName BigFive = new PdfCosName("/BigFive");
        /// <summary>
        /// /Binding
        /// </summary>
        public static PdfCosName Binding = new PdfCosName("/Binding");
        /// <summary>
        /// /BindingMaterialName
        /// </summary>
        public static PdfCosName BindingMaterialName = new PdfCosName("/BindingMaterialName");
        /// <summary>
        /// /BitsPerComponent
        /// </summary>
        public static PdfCosName BitsPerComponent = new PdfCosName("/BitsPerComponent");
        /// <summary>
        /// /BitsPerCoordinate
        /// </summary>
        public static PdfCosName BitsPerCoordinate = new PdfCosName("/BitsPerCoordinate");
        /// <summary>
        /// /BitsPerSample
        /// </summary>
        public static PdfCosName BitsPerSample = new PdfCosName("/BitsPerSample");
        /// <summary>
        /// /Bl
        /// </summary>
        public static PdfCosName Bl = new PdfCosName("/Bl");
        /// <summary>
        /// /BlackIs1
        /// </summary>
        public static PdfCosName BlackIs1 = new PdfCosName("/BlackIs1");
        /// <summary>
        /// /BlackPoint
        /// </summary>
        public static PdfCosName BlackPoint = new PdfCosName("/BlackPoint");
        /// <summary>
        /// /BlockQuote
        /// </summary>
        public static PdfCosName BlockQuote = new PdfCosName("/BlockQuote");
        /// <summary>
        /// /BleedBox
        /// </summary>
        public static PdfCosName BleedBox = new PdfCosName("/BleedBox");
        /// <summary>
        /// /Blinds
        /// </summary>
        public static PdfCosName Blinds = new PdfCosName("/Blinds");
        /// <summary>
        /// /BM
        /// </summary>
        public static PdfCosName BM = new PdfCosName("/BM");
        /// <summary>
        /// /Border
        /// </summary>
        public static PdfCosName Border = new PdfCosName("/Border");
        /// <summary>
        /// /Bounds
        /// </summary>
        public static PdfCosName Bounds = new PdfCosName("/Bounds");
        /// <summary>
        /// /Box
        /// </summary>
        public static PdfCosName Box = new PdfCosName("/Box");
        /// <summary>
        /// /BS
        /// </summary>
        public static PdfCosName BS = new PdfCosName("/BS");
        /// <summary>
        /// /Btn
        /// </summary>
        public static PdfCosName Btn = new PdfCosName("/Btn");
        /// <summary>
        /// /ByteRange
        /// </summary>
        public static PdfCosName ByteRange = new PdfCosName("/ByteRange");
        /// <summary>
        /// /C
        /// </summary>
        public static PdfCosName C = new PdfCosName("/C");
        /// <summary>
        /// /C2W
        /// </summary>
        public static PdfCosName C2W = new PdfCosName("/C2W");
        /// <summary>
        /// /C0
        /// </summary>
        public static PdfCosName C0 = new PdfCosName("/C0");
        /// <summary>
        /// /C1
        /// </summary>
        public static PdfCosName C1 = new PdfCosName("/C1");
        /// <summary>
        /// /CA
        /// </summary>
        public static PdfCosName CA = new PdfCosName("/CA");
        /// <summary>
        /// /ca
        /// </summary>
        public static PdfCosName ca = new PdfCosName("/ca");
        /// <summary>
        /// /CalGray
        /// </summary>
        public static PdfCosName CalGray = new PdfCosName("/CalGray");
        /// <summary>
        /// /CalRGB
        /// </summary>
        public static PdfCosName CalRGB = new PdfCosName("/CalRGB");
        /// <summary>
        /// /CapHeight
        /// </summary>
        public static PdfCosName CapHeight = new PdfCosName("/CapHeight");
        /// <summary>
        /// /Caption
        /// </summary>
        public static PdfCosName Caption = new PdfCosName("/Caption");
        /// <summary>
        /// /Catalog
        /// </summary>
        public static PdfCosName Catalog = new PdfCosName("/Catalog");
        /// <summary>
        /// /Category
        /// </summary>
        public static PdfCosName Category = new PdfCosName("/Category");
        /// <summary>
        /// /CCITTFaxDecode
        /// </summary>
        public static PdfCosName CCITTFaxDecode = new PdfCosName("/CCITTFaxDecode");
        /// <summary>
        /// /Center
        /// </summary>
        public static PdfCosName Center = new PdfCosName("/Center");
        /// <summary>
        /// /CenterWindow
        /// </summary>
        public static PdfCosName CenterWindow = new PdfCosName("/CenterWindow");
        /// <summary>
        /// /Cert
        /// </summary>
        public static PdfCosName Cert = new PdfCosName("/Cert");
        /// <summary>
        /// /CF
        /// </summary>
        public static PdfCosName CF = new PdfCosName("/CF");
        /// <summary>
        /// /CFM
        /// </summary>
        public static PdfCosName CFM = new PdfCosName("/CFM");
        /// <summary>
        /// /Ch
        /// </summary>
        public static PdfCosName Ch = new PdfCosName("/Ch");
        /// <summary>
        /// /CharProcs
        /// </summary>
        public static PdfCosName CharProcs = new PdfCosName("/CharProcs");
        /// <summary>
        /// /CI
        /// </summary>
        public static PdfCosName CI = new PdfCosName("/CI");
        /// <summary>
        /// /CIDFontType0
        /// </summary>
        public static PdfCosName CIDFontType0 = new PdfCosName("/CIDFontType0");
        /// <summary>
        /// /CIDFontType2
        /// </summary>
        public static PdfCosName CIDFontType2 = new PdfCosName("/CIDFontType2");
        /// <summary>
        /// /CIDSet
        /// </summary>
        public static PdfCosName CIDSet = new PdfCosName("/CIDSet");
        /// <summary>
        /// /CIDSystemInfo
        /// </summary>
        public static PdfCosName CIDSystemInfo = new PdfCosName("/CIDSystemInfo");
        /// <summary>
        /// /CIDToGIDMap
        /// </summary>
        public static PdfCosName CIDToGIDMap = new PdfCosName("/CIDToGIDMap");
        /// <summary>
        /// /Circle
        /// </summary>
        public static PdfCosName Circle = new PdfCosName("/Circle");
        /// <summary>
        /// /CMD
        /// </summary>
        public static PdfCosName CMD = new PdfCosName("/CMD");
        /// <summary>
        /// /CO
        /// </summary>
        public static PdfCosName CO = new PdfCosName("/CO");
        /// <summary>
        /// /Code
        /// </summary>
        public static PdfCosName Code = new PdfCosName("/Code");
        /// <summary>
        /// /Colors
        /// </summary>
        public static PdfCosName Colors = new PdfCosName("/Colors");
        /// <summary>
        /// /ColorSpace
        /// </summary>
        public static PdfCosName ColorSpace = new PdfCosName("/ColorSpace");
        /// <summary>
        /// /Collection
        /// </summary>
        public static PdfCosName Collection = new PdfCosName("/Collection");
        /// <summary>
        /// /CollectionField
        /// </summary>
        public static PdfCosName CollectionField = new PdfCosName("/CollectionField");
        /// <summary>
        /// /CollectionItem
        /// </summary>
        public static PdfCosName CollectionItem = new PdfCosName("/CollectionItem");
        /// <summary>
        /// /CollectionSchema
        /// </summary>
        public static PdfCosName CollectionSchema = new PdfCosName("/CollectionSchema");
        /// <summary>
        /// /CollectionSort
        /// </summary>
        public static PdfCosName CollectionSort = new PdfCosName("/CollectionSort");
        /// <summary>
        /// /CollectionSubitem
        /// </summary>
        public static PdfCosName CollectionSubitem = new PdfCosName("/CollectionSubitem");
        /// <summary>
        /// /Columns
        /// </summary>
        public static PdfCosName Columns = new PdfCosName("/Columns");
        /// <summary>
        /// /Condition
        /// </summary>
        public static PdfCosName Condition = new PdfCosName("/Condition");
        /// <summary>
        /// /Configuration
        /// </summary>
        public static PdfCosName Configuration = new PdfCosName("/Configuration");
        /// <summary>
        /// /Configurations
        /// </summary>
        public static PdfCosName Configurations = new PdfCosName("/Configurations");
        /// <summary>
        /// /ContactInfo
        /// </summary>
        public static PdfCosName ContactInfo = new PdfCosName("/ContactInfo");
        /// <summary>
        /// /Content
        /// </summary>
        public static PdfCosName Content = new PdfCosName("/Content");
        /// <summary>
        /// /Contents
        /// </summary>
        public static PdfCosName Contents = new PdfCosName("/Contents");
        /// <summary>
        /// /Coords
        /// </summary>
        public static PdfCosName Coords = new PdfCosName("/Coords");
        /// <summary>
        /// /Count
        /// </summary>
        public static PdfCosName Count = new PdfCosName("/Count");
        /// <summary>
        /// /Courier
        /// </summary>
        public static PdfCosName Courier = new PdfCosName("/Courier");
        /// <summary>
        /// /Courier-Bold
        /// </summary>
        public static PdfCosName CourierBold = new PdfCosName("/Courier-Bold");
        /// <summary>
        /// /Courier-Oblique
        /// </summary>
        public static PdfCosName CourierOblique = new PdfCosName("/Courier-Oblique");
        /// <summary>
        /// /Courier-BoldOblique
        /// </summary>
        public static PdfCosName CourierBoldOblique = new PdfCosName("/Courier-BoldOblique");
        /// <summary>
        /// /CreationDate
        /// </summary>
        public static PdfCosName CreationDate = new PdfCosName("/CreationDate");
        /// <summary>
        /// /Creator
        /// </summary>
        public static PdfCosName Creator = new PdfCosName("/Creator");
        /// <summary>
        /// /CreatorInfo
        /// </summary>
        public static PdfCosName CreatorInfo = new PdfCosName("/CreatorInfo");
        /// <summary>
        /// /CropBox
        /// </summary>
        public static PdfCosName CropBox = new PdfCosName("/CropBox");
        /// <summary>
        /// /Crypt
        /// </summary>
        public static PdfCosName Crypt = new PdfCosName("/Crypt");
        /// <summary>
        /// /CS
        /// </summary>
        public static PdfCosName CS = new PdfCosName("/CS");
        /// <summary>
        /// /CT
        /// </summary>
        public static PdfCosName CT = new PdfCosName("/CT");
        /// <summary>
        /// /CuePoint
        /// </summary>
        public static PdfCosName CuePoint = new PdfCosName("/CuePoint");
        /// <summary>
        /// /CuePoints
        /// </summary>
        public static PdfCosName CuePoints = new PdfCosName("/CuePoints");
        /// <summary>
        /// /D
        /// </summary>
        public static PdfCosName D = new PdfCosName("/D");
        /// <summary>
        /// /DA
        /// </summary>
        public static PdfCosName DA = new PdfCosName("/DA");
        /// <summary>
        /// /Data
        /// </summary>
        public static PdfCosName Data = new PdfCosName("/Data");
        /// <summary>
        /// /DC
        /// </summary>
        public static PdfCosName DC = new PdfCosName("/DC");
        /// <summary>
        /// /DCTDecode
        /// </summary>
        public static PdfCosName DCTDecode = new PdfCosName("/DCTDecode");
        /// <summary>
        /// /Deactivation
        /// </summary>
        public static PdfCosName Deactivation = new PdfCosName("/Deactivation");
        /// <summary>
        /// /Decode
        /// </summary>
        public static PdfCosName Decode = new PdfCosName("/Decode");
        /// <summary>
        /// /DecodeParms
        /// </summary>
        public static PdfCosName DecodeParms = new PdfCosName("/DecodeParms");
        /// <summary>
        /// /Default
        /// </summary>
        public static PdfCosName Default = new PdfCosName("/Default");
        /// <summary>
        /// /DefaultCryptFilter
        /// </summary>
        public static PdfCosName DefaultCryptFilter = new PdfCosName("/DefaultCryptFilter");
        /// <summary>
        /// /DefaultCMYK
        /// </summary>
        public static PdfCosName DefaultCMYK = new PdfCosName("/DefaultCMYK");
        /// <summary>
        /// /DefaultGray
        /// </summary>
        public static PdfCosName DefaultGray = new PdfCosName("/DefaultGray");
        /// <summary>
        /// /DefaultRGB
        /// </summary>
        public static PdfCosName DefaultRGB = new PdfCosName("/DefaultRGB");
        /// <summary>
        /// /Desc
        /// </summary>
        public static PdfCosName Desc = new PdfCosName("/Desc");
        /// <summary>
        /// /DescendantFonts
        /// </summary>
        public static PdfCosName DescendantFonts = new PdfCosName("/DescendantFonts");
        /// <summary>
        /// /Descent
        /// </summary>
        public static PdfCosName Descent = new PdfCosName("/Descent");
        /// <summary>
        /// /Dest
        /// </summary>
        public static PdfCosName Dest = new PdfCosName("/Dest");
        /// <summary>
        /// /DestOutputProfile
        /// </summary>
        public static PdfCosName DestOutputProfile = new PdfCosName("/DestOutputProfile");
        /// <summary>
        /// /Dests
        /// </summary>
        public static PdfCosName Dests = new PdfCosName("/Dests");
        /// <summary>
        /// /DeviceGray
        /// </summary>
        public static PdfCosName DeviceGray = new PdfCosName("/DeviceGray");
        /// <summary>
        /// /DeviceRGB
        /// </summary>
        public static PdfCosName DeviceRGB = new PdfCosName("/DeviceRGB");
        /// <summary>
        /// /DeviceCMYK
        /// </summary>
        public static PdfCosName DeviceCMYK = new PdfCosName("/DeviceCMYK");
        /// <summary>
        /// /Di
        /// </summary>
        public static PdfCosName Di = new PdfCosName("/Di");
        /// <summary>
        /// /Differences
        /// </summary>
        public static PdfCosName Differences = new PdfCosName("/Differences");
        /// <summary>
        /// /Dissolve
        /// </summary>
        public static PdfCosName Dissolve = new PdfCosName("/Dissolve");
        /// <summary>
        /// /Direction
        /// </summary>
        public static PdfCosName Direction = new PdfCosName("/Direction");
        /// <summary>
        /// /DisplayDocTitle
        /// </summary>
        public static PdfCosName DisplayDocTitle = new PdfCosName("/DisplayDocTitle");
        /// <summary>
        /// /Div
        /// </summary>
        public static PdfCosName Div = new PdfCosName("/Div");
        /// <summary>
        /// /DL
        /// </summary>
        public static PdfCosName DL = new PdfCosName("/DL");
        /// <summary>
        /// /Dm
        /// </summary>
        public static PdfCosName Dm = new PdfCosName("/Dm");
        /// <summary>
        /// /DocMDP
        /// </summary>
        public static PdfCosName DocMDP = new PdfCosName("/DocMDP");
        /// <summary>
        /// /DocOpen
        /// </summary>
        public static PdfCosName DocOpen = new PdfCosName("/DocOpen");
        /// <summary>
        /// /Domain
        /// </summary>
        public static PdfCosName Domain = new PdfCosName("/Domain");
        /// <summary>
        /// /DP
        /// </summary>
        public static PdfCosName DP = new PdfCosName("/DP");
        /// <summary>
        /// /Draft
        /// </summary>
        public static PdfCosName Draft = new PdfCosName("/Draft");
        /// <summary>
        /// /DR
        /// </summary>
        public static PdfCosName DR = new PdfCosName("/DR");
        /// <summary>
        /// /DS
        /// </summary>
        public static PdfCosName DS = new PdfCosName("/DS");
        /// <summary>
        /// /Dur
        /// </summary>
        public static PdfCosName Dur = new PdfCosName("/Dur");
        /// <summary>
        /// /Duplex
        /// </summary>
        public static PdfCosName Duplex = new PdfCosName("/Duplex");
        /// <summary>
        /// /DuplexFlipShortEdge
        /// </summary>
        public static PdfCosName DuplexFlipShortEdge = new PdfCosName("/DuplexFlipShortEdge");
        /// <summary>
        /// /DuplexFlipLongEdge
        /// </summary>
        public static PdfCosName DuplexFlipLongEdge = new PdfCosName("/DuplexFlipLongEdge");
        /// <summary>
        /// /DV
        /// </summary>
        public static PdfCosName DV = new PdfCosName("/DV");
        /// <summary>
        /// /DW
        /// </summary>
        public static PdfCosName DW = new PdfCosName("/DW");
        /// <summary>
        /// /E
        /// </summary>
        public static PdfCosName E = new PdfCosName("/E");
        /// <summary>
        /// /EA
        /// </summary>
        public static PdfCosName EA = new PdfCosName("/EA");
        /// <summary>
        /// /EarlyChange
        /// </summary>
        public static PdfCosName EarlyChange = new PdfCosName("/EarlyChange");
        /// <summary>
        /// /EF
        /// </summary>
        public static PdfCosName EF = new PdfCosName("/EF");
        /// <summary>
        /// /EFF
        /// </summary>
        public static PdfCosName EFF = new PdfCosName("/EFF");
        /// <summary>
        /// /EFOpen
        /// </summary>
        public static PdfCosName EFOpen = new PdfCosName("/EFOpen");
        /// <summary>
        /// /Embedded
        /// </summary>
        public static PdfCosName Embedded = new PdfCosName("/Embedded");
        /// <summary>
        /// /EmbeddedFile
        /// </summary>
        public static PdfCosName EmbeddedFile = new PdfCosName("/EmbeddedFile");
        /// <summary>
        /// /EmbeddedFiles
        /// </summary>
        public static PdfCosName EmbeddedFiles = new PdfCosName("/EmbeddedFiles");
        /// <summary>
        /// /Encode
        /// </summary>
        public static PdfCosName Encode = new PdfCosName("/Encode");
        /// <summary>
        /// /EncodedByteAlign
        /// </summary>
        public static PdfCosName EncodedByteAlign = new PdfCosName("/EncodedByteAlign");
        /// <summary>
        /// /Encoding
        /// </summary>
        public static PdfCosName Encoding = new PdfCosName("/Encoding");
        /// <summary>
        /// /Encrypt
        /// </summary>
        public static PdfCosName Encrypt = new PdfCosName("/Encrypt");
        /// <summary>
        /// /EncryptMetadata
        /// </summary>
        public static PdfCosName EncryptMetadata = new PdfCosName("/EncryptMetadata");
        /// <summary>
        /// /EndOfBlock
        /// </summary>
        public static PdfCosName EndOfBlock = new PdfCosName("/EndOfBlock");
        /// <summary>
        /// /EndOfLine
        /// </summary>
        public static PdfCosName EndOfLine = new PdfCosName("/EndOfLine");
        /// <summary>
        /// /Extend
        /// </summary>
        public static PdfCosName Extend = new PdfCosName("/Extend");
        /// <summary>
        /// /Extensions
        /// </summary>
        public static PdfCosName Extensions = new PdfCosName("/Extensions");
        /// <summary>
        /// /ExtensionLevel
        /// </summary>
        public static PdfCosName ExtensionLevel = new PdfCosName("/ExtensionLevel");
        /// <summary>
        /// /ExtGState
        /// </summary>
        public static PdfCosName ExtGState = new PdfCosName("/ExtGState");
        /// <summary>
        /// /Export
        /// </summary>
        public static PdfCosName Export = new PdfCosName("/Export");
        /// <summary>
        /// /ExportState
        /// </summary>
        public static PdfCosName ExportState = new PdfCosName("/ExportState");
        /// <summary>
        /// /Event
        /// </summary>
        public static PdfCosName Event = new PdfCosName("/Event");
        /// <summary>
        /// /F
        /// </summary>
        public static PdfCosName F = new PdfCosName("/F");
        /// <summary>
        /// /Far
        /// </summary>
        public static PdfCosName Far = new PdfCosName("/Far");
        /// <summary>
        /// /FB
        /// </summary>
        public static PdfCosName FB = new PdfCosName("/FB");
        /// <summary>
        /// /FC
        /// </summary>
        public static PdfCosName FC = new PdfCosName("/FC");
        /// <summary>
        /// /FDecodeParms
        /// </summary>
        public static PdfCosName FDecodeParms = new PdfCosName("/FDecodeParms");
        /// <summary>
        /// /FDF
        /// </summary>
        public static PdfCosName FDF = new PdfCosName("/FDF");
        /// <summary>
        /// /Ff
        /// </summary>
        public static PdfCosName Ff = new PdfCosName("/Ff");
        /// <summary>
        /// /FFilter
        /// </summary>
        public static PdfCosName FFilter = new PdfCosName("/FFilter");
        /// <summary>
        /// /Fields
        /// </summary>
        public static PdfCosName Fields = new PdfCosName("/Fields");
        /// <summary>
        /// /FileAttachment
        /// </summary>
        public static PdfCosName FileAttachment = new PdfCosName("/FileAttachment");
        /// <summary>
        /// /Filespec
        /// </summary>
        public static PdfCosName Filespec = new PdfCosName("/Filespec");
        /// <summary>
        /// /Filter
        /// </summary>
        public static PdfCosName Filter = new PdfCosName("/Filter");
        /// <summary>
        /// /First
        /// </summary>
        public static PdfCosName First = new PdfCosName("/First");
        /// <summary>
        /// /FirstChar
        /// </summary>
        public static PdfCosName FirstChar = new PdfCosName("/FirstChar");
        /// <summary>
        /// /FirstPage
        /// </summary>
        public static PdfCosName FirstPage = new PdfCosName("/FirstPage");
        /// <summary>
        /// /Fit
        /// </summary>
        public static PdfCosName Fit = new PdfCosName("/Fit");
        /// <summary>
        /// /FitH
        /// </summary>
        public static PdfCosName FitH = new PdfCosName("/FitH");
        /// <summary>
        /// /FitV
        /// </summary>
        public static PdfCosName FitV = new PdfCosName("/FitV");
        /// <summary>
        /// /FitR
        /// </summary>
        public static PdfCosName FitR = new PdfCosName("/FitR");
        /// <summary>
        /// /FitB
        /// </summary>
        public static PdfCosName FitB = new PdfCosName("/FitB");
        /// <summary>
        /// /FitBH
        /// </summary>
        public static PdfCosName FitBH = new PdfCosName("/FitBH");
        /// <summary>
        /// /FitBV
        /// </summary>
        public static PdfCosName FitBV = new PdfCosName("/FitBV");
        /// <summary>
        /// /FitWindow
        /// </summary>
        public static PdfCosName FitWindow = new PdfCosName("/FitWindow");
        /// <summary>
        /// /Flags
        /// </summary>
        public static PdfCosName Flags = new PdfCosName("/Flags");
        /// <summary>
        /// /Flash
        /// </summary>
        public static PdfCosName Flash = new PdfCosName("/Flash");
        /// <summary>
        /// /FlashVars
        /// </summary>
        public static PdfCosName FlashVars = new PdfCosName("/FlashVars");
        /// <summary>
        /// /FlateDecode
        /// </summary>
        public static PdfCosName FlateDecode = new PdfCosName("/FlateDecode");
        /// <summary>
        /// /Fo
        /// </summary>
        public static PdfCosName Fo = new PdfCosName("/Fo");
        /// <summary>
        /// /Font
        /// </summary>
        public static PdfCosName Font = new PdfCosName("/Font");
        /// <summary>
        /// /FontBBox
        /// </summary>
        public static PdfCosName FontBBox = new PdfCosName("/FontBBox");
        /// <summary>
        /// /FontDescriptor
        /// </summary>
        public static PdfCosName FontDescriptor = new PdfCosName("/FontDescriptor");
        /// <summary>
        /// /FontFile
        /// </summary>
        public static PdfCosName FontFile = new PdfCosName("/FontFile");
        /// <summary>
        /// /FontFile2
        /// </summary>
        public static PdfCosName FontFile2 = new PdfCosName("/FontFile2");
        /// <summary>
        /// /FontFile3
        /// </summary>
        public static PdfCosName FontFile3 = new PdfCosName("/FontFile3");
        /// <summary>
        /// /FontMatrix
        /// </summary>
        public static PdfCosName FontMatrix = new PdfCosName("/FontMatrix");
        /// <summary>
        /// /FontName
        /// </summary>
        public static PdfCosName FontName = new PdfCosName("/FontName");
        /// <summary>
        /// /Foreground
        /// </summary>
        public static PdfCosName Foreground = new PdfCosName("/Foreground");
        /// <summary>
        /// /Form
        /// </summary>
        public static PdfCosName Form = new PdfCosName("/Form");
        /// <summary>
        /// /FormType
        /// </summary>
        public static PdfCosName FormType = new PdfCosName("/FormType");
        /// <summary>
        /// /FOV
        /// </summary>
        public static PdfCosName FOV = new PdfCosName("/FOV");
        /// <summary>
        /// /FreeText
        /// </summary>
        public static PdfCosName FreeText = new PdfCosName("/FreeText");
        /// <summary>
        /// /FRM
        /// </summary>
        public static PdfCosName FRM = new PdfCosName("/FRM");
        /// <summary>
        /// /FS
        /// </summary>
        public static PdfCosName FS = new PdfCosName("/FS");
        /// <summary>
        /// /FT
        /// </summary>
        public static PdfCosName FT = new PdfCosName("/FT");
        /// <summary>
        /// /FullScreen
        /// </summary>
        public static PdfCosName FullScreen = new PdfCosName("/FullScreen");
        /// <summary>
        /// /Function
        /// </summary>
        public static PdfCosName Function = new PdfCosName("/Function");
        /// <summary>
        /// /Functions
        /// </summary>
        public static PdfCosName Functions = new PdfCosName("/Functions");
        /// <summary>
        /// /FunctionType
        /// </summary>
        public static PdfCosName FunctionType = new PdfCosName("/FunctionType");
        /// <summary>
        /// /Gamma
        /// </summary>
        public static PdfCosName Gamma = new PdfCosName("/Gamma");
        /// <summary>
        /// /GBK
        /// </summary>
        public static PdfCosName GBK = new PdfCosName("/GBK");
        /// <summary>
        /// /Glitter
        /// </summary>
        public static PdfCosName Glitter = new PdfCosName("/Glitter");
        /// <summary>
        /// /GoTo
        /// </summary>
        public static PdfCosName GoTo = new PdfCosName("/GoTo");
        /// <summary>
        /// /GoToE
        /// </summary>
        public static PdfCosName GoToE = new PdfCosName("/GoToE");
        /// <summary>
        /// /GoToR
        /// </summary>
        public static PdfCosName GoToR = new PdfCosName("/GoToR");
        /// <summary>
        /// /Group
        /// </summary>
        public static PdfCosName Group = new PdfCosName("/Group");
        /// <summary>
        /// /GTS_PDFA1
        /// </summary>
        public static PdfCosName GTS_PDFA1 = new PdfCosName("/GTS_PDFA1");
        /// <summary>
        /// /GTS_PDFX
        /// </summary>
        public static PdfCosName GTS_PDFX = new PdfCosName("/GTS_PDFX");
        /// <summary>
        /// /GTS_PDFXVersion
        /// </summary>
        public static PdfCosName GTS_PDFXVersion = new PdfCosName("/GTS_PDFXVersion");
        /// <summary>
        /// /H
        /// </summary>
        public static PdfCosName H = new PdfCosName("/H");
        /// <summary>
        /// /H2
        /// </summary>
        public static PdfCosName H2 = new PdfCosName("/H2");
        /// <summary>
        /// /H3
        /// </summary>
        public static PdfCosName H3 = new PdfCosName("/H3");
        /// <summary>
        /// /H4
        /// </summary>
        public static PdfCosName H4 = new PdfCosName("/H4");
        /// <summary>
        /// /H5
        /// </summary>
        public static PdfCosName H5 = new PdfCosName("/H5");
        /// <summary>
        /// /H6
        /// </summary>
        public static PdfCosName H6 = new PdfCosName("/H6");
        /// <summary>
        /// /HAlign
        /// </summary>
        public static PdfCosName HAlign = new PdfCosName("/HAlign");
        /// <summary>
        /// /Height
        /// </summary>
        public static PdfCosName Height = new PdfCosName("/Height");
        /// <summary>
        /// /Helv
        /// </summary>
        public static PdfCosName Helv = new PdfCosName("/Helv");
        /// <summary>
        /// /Helvetica
        /// </summary>
        public static PdfCosName Helvetica = new PdfCosName("/Helvetica");
        /// <summary>
        /// /Helvetica-Bold
        /// </summary>
        public static PdfCosName HelveticaBold = new PdfCosName("/Helvetica-Bold");
        /// <summary>
        /// /Helvetica-Oblique
        /// </summary>
        public static PdfCosName HelveticaOblique = new PdfCosName("/Helvetica-Oblique");
        /// <summary>
        /// /Helvetica-BoldOblique
        /// </summary>
        public static PdfCosName HelveticaBoldOblique = new PdfCosName("/Helvetica-BoldOblique");
        /// <summary>
        /// /Hid
        /// </summary>
        public static PdfCosName Hid = new PdfCosName("/Hid");
        /// <summary>
        /// /Hide
        /// </summary>
        public static PdfCosName Hide = new PdfCosName("/Hide");
        /// <summary>
        /// /HideMenubar
        /// </summary>
        public static PdfCosName HideMenubar = new PdfCosName("/HideMenubar");
        /// <summary>
        /// /HideToolbar
        /// </summary>
        public static PdfCosName HideToolbar = new PdfCosName("/HideToolbar");
        /// <summary>
        /// /HideWindowUI
        /// </summary>
        public static PdfCosName HideWindowUI = new PdfCosName("/HideWindowUI");
        /// <summary>
        /// /Highlight
        /// </summary>
        public static PdfCosName Highlight = new PdfCosName("/Highlight");
        /// <summary>
        /// /HOffset
        /// </summary>
        public static PdfCosName HOffset = new PdfCosName("/HOffset");
        /// <summary>
        /// /I
        /// </summary>
        public static PdfCosName I = new PdfCosName("/I");
        /// <summary>
        /// /IC
        /// </summary>
        public static PdfCosName IC = new PdfCosName("/IC");
        /// <summary>
        /// /ICCBased
        /// </summary>
        public static PdfCosName ICCBased = new PdfCosName("/ICCBased");
        /// <summary>
        /// /ID
        /// </summary>
        public static PdfCosName ID = new PdfCosName("/ID");
        /// <summary>
        /// /Identity
        /// </summary>
        public static PdfCosName Identity = new PdfCosName("/Identity");
        /// <summary>
        /// /Identity-H
        /// </summary>
        public static PdfCosName IdentityH = new PdfCosName("/Identity-H");
        /// <summary>
        /// /Identity-V
        /// </summary>
        public static PdfCosName IdentityV = new PdfCosName("/Identity-V");
        /// <summary>
        /// /IF
        /// </summary>
        public static PdfCosName IF = new PdfCosName("/IF");
        /// <summary>
        /// /Image
        /// </summary>
        public static PdfCosName Image = new PdfCosName("/Image");
        /// <summary>
        /// /ImageB
        /// </summary>
        public static PdfCosName ImageB = new PdfCosName("/ImageB");
        /// <summary>
        /// /ImageC
        /// </summary>
        public static PdfCosName ImageC = new PdfCosName("/ImageC");
        /// <summary>
        /// /ImageI
        /// </summary>
        public static PdfCosName ImageI = new PdfCosName("/ImageI");
        /// <summary>
        /// /ImageMask
        /// </summary>
        public static PdfCosName ImageMask = new PdfCosName("/ImageMask");
        /// <summary>
        /// /IN
        /// </summary>
        public static PdfCosName IN = new PdfCosName("/IN");
        /// <summary>
        /// /Index
        /// </summary>
        public static PdfCosName Index = new PdfCosName("/Index");
        /// <summary>
        /// /Indexed
        /// </summary>
        public static PdfCosName Indexed = new PdfCosName("/Indexed");
        /// <summary>
        /// /Info
        /// </summary>
        public static PdfCosName Info = new PdfCosName("/Info");
        /// <summary>
        /// /Ink
        /// </summary>
        public static PdfCosName Ink = new PdfCosName("/Ink");
        /// <summary>
        /// /InkList
        /// </summary>
        public static PdfCosName InkList = new PdfCosName("/InkList");
        /// <summary>
        /// /Instances
        /// </summary>
        public static PdfCosName Instances = new PdfCosName("/Instances");
        /// <summary>
        /// /ImportData
        /// </summary>
        public static PdfCosName ImportData = new PdfCosName("/ImportData");
        /// <summary>
        /// /Intent
        /// </summary>
        public static PdfCosName Intent = new PdfCosName("/Intent");
        /// <summary>
        /// /Interpolate
        /// </summary>
        public static PdfCosName Interpolate = new PdfCosName("/Interpolate");
        /// <summary>
        /// /IsMap
        /// </summary>
        public static PdfCosName IsMap = new PdfCosName("/IsMap");
        /// <summary>
        /// /IRT
        /// </summary>
        public static PdfCosName IRT = new PdfCosName("/IRT");
        /// <summary>
        /// /ItalicAngle
        /// </summary>
        public static PdfCosName ItalicAngle = new PdfCosName("/ItalicAngle");
        /// <summary>
        /// /ITXT
        /// </summary>
        public static PdfCosName ITXT = new PdfCosName("/ITXT");
        /// <summary>
        /// /IX
        /// </summary>
        public static PdfCosName IX = new PdfCosName("/IX");
        /// <summary>
        /// /JavaScript
        /// </summary>
        public static PdfCosName JavaScript = new PdfCosName("/JavaScript");
        /// <summary>
        /// /JBIG2Decode
        /// </summary>
        public static PdfCosName JBIG2Decode = new PdfCosName("/JBIG2Decode");
        /// <summary>
        /// /JBIG2Globals
        /// </summary>
        public static PdfCosName JBIG2Globals = new PdfCosName("/JBIG2Globals");
        /// <summary>
        /// /JPXDecode
        /// </summary>
        public static PdfCosName JPXDecode = new PdfCosName("/JPXDecode");
        /// <summary>
        /// /JS
        /// </summary>
        public static PdfCosName JS = new PdfCosName("/JS");
        /// <summary>
        /// /K
        /// </summary>
        public static PdfCosName K = new PdfCosName("/K");
        /// <summary>
        /// /Keywords
        /// </summary>
        public static PdfCosName Keywords = new PdfCosName("/Keywords");
        /// <summary>
        /// /Kids
        /// </summary>
        public static PdfCosName Kids = new PdfCosName("/Kids");
        /// <summary>
        /// /L
        /// </summary>
        public static PdfCosName L = new PdfCosName("/L");
        /// <summary>
        /// /L2R
        /// </summary>
        public static PdfCosName L2R = new PdfCosName("/L2R");
        /// <summary>
        /// /Lab
        /// </summary>
        public static PdfCosName Lab = new PdfCosName("/Lab");
        /// <summary>
        /// /Lang
        /// </summary>
        public static PdfCosName Lang = new PdfCosName("/Lang");
        /// <summary>
        /// /Language
        /// </summary>
        public static PdfCosName Language = new PdfCosName("/Language");
        /// <summary>
        /// /Last
        /// </summary>
        public static PdfCosName Last = new PdfCosName("/Last");
        /// <summary>
        /// /LastChar
        /// </summary>
        public static PdfCosName LastChar = new PdfCosName("/LastChar");
        /// <summary>
        /// /LastPage
        /// </summary>
        public static PdfCosName LastPage = new PdfCosName("/LastPage");
        /// <summary>
        /// /Launch
        /// </summary>
        public static PdfCosName Launch = new PdfCosName("/Launch");
        /// <summary>
        /// /Lbl
        /// </summary>
        public static PdfCosName Lbl = new PdfCosName("/Lbl");
        /// <summary>
        /// /LBody
        /// </summary>
        public static PdfCosName LBody = new PdfCosName("/LBody");
        /// <summary>
        /// /LE
        /// </summary>
        public static PdfCosName LE = new PdfCosName("/LE");
        /// <summary>
        /// /Leading
        /// </summary>
        public static PdfCosName Leading = new PdfCosName("/Leading");
        /// <summary>
        /// /Length
        /// </summary>
        public static PdfCosName Length = new PdfCosName("/Length");
        /// <summary>
        /// /Length1
        /// </summary>
        public static PdfCosName Length1 = new PdfCosName("/Length1");
        /// <summary>
        /// /Length2
        /// </summary>
        public static PdfCosName Length2 = new PdfCosName("/Length2");
        /// <summary>
        /// /Length3
        /// </summary>
        public static PdfCosName Length3 = new PdfCosName("/Length3");
        /// <summary>
        /// /LI
        /// </summary>
        public static PdfCosName LI = new PdfCosName("/LI");
        /// <summary>
        /// /Limits
        /// </summary>
        public static PdfCosName Limits = new PdfCosName("/Limits");
        /// <summary>
        /// /Line
        /// </summary>
        public static PdfCosName Line = new PdfCosName("/Line");
        /// <summary>
        /// /Linear
        /// </summary>
        public static PdfCosName Linear = new PdfCosName("/Linear");
        /// <summary>
        /// /Link
        /// </summary>
        public static PdfCosName Link = new PdfCosName("/Link");
        /// <summary>
        /// /ListMode
        /// </summary>
        public static PdfCosName ListMode = new PdfCosName("/ListMode");
        /// <summary>
        /// /Location
        /// </summary>
        public static PdfCosName Location = new PdfCosName("/Location");
        /// <summary>
        /// /Lock
        /// </summary>
        public static PdfCosName Lock = new PdfCosName("/Lock");
        /// <summary>
        /// /Locked
        /// </summary>
        public static PdfCosName Locked = new PdfCosName("/Locked");
        /// <summary>
        /// /LS
        /// </summary>
        public static PdfCosName LS = new PdfCosName("/LS");
        /// <summary>
        /// /LZWDecode
        /// </summary>
        public static PdfCosName LZWDecode = new PdfCosName("/LZWDecode");
        /// <summary>
        /// /M
        /// </summary>
        public static PdfCosName M = new PdfCosName("/M");
        /// <summary>
        /// /Material
        /// </summary>
        public static PdfCosName Material = new PdfCosName("/Material");
        /// <summary>
        /// /Matrix
        /// </summary>
        public static PdfCosName Matrix = new PdfCosName("/Matrix");
        /// <summary>
        /// /MacExpertEncoding
        /// </summary>
        public static PdfCosName MacExpertEncoding = new PdfCosName("/MacExpertEncoding");
        /// <summary>
        /// /MacRomanEncoding
        /// </summary>
        public static PdfCosName MacRomanEncoding = new PdfCosName("/MacRomanEncoding");
        /// <summary>
        /// /Marked
        /// </summary>
        public static PdfCosName Marked = new PdfCosName("/Marked");
        /// <summary>
        /// /MarkInfo
        /// </summary>
        public static PdfCosName MarkInfo = new PdfCosName("/MarkInfo");
        /// <summary>
        /// /Mask
        /// </summary>
        public static PdfCosName Mask = new PdfCosName("/Mask");
        /// <summary>
        /// /max
        /// </summary>
        public static PdfCosName max = new PdfCosName("/max");
        /// <summary>
        /// /Max
        /// </summary>
        public static PdfCosName Max = new PdfCosName("/Max");
        /// <summary>
        /// /MaxLen
        /// </summary>
        public static PdfCosName MaxLen = new PdfCosName("/MaxLen");
        /// <summary>
        /// /MaxWidth
        /// </summary>
        public static PdfCosName MaxWidth = new PdfCosName("/MaxWidth");
        /// <summary>
        /// /MediaBox
        /// </summary>
        public static PdfCosName MediaBox = new PdfCosName("/MediaBox");
        /// <summary>
        /// /MCD
        /// </summary>
        public static PdfCosName MCD = new PdfCosName("/MCD");
        /// <summary>
        /// /MCID
        /// </summary>
        public static PdfCosName MCID = new PdfCosName("/MCID");
        /// <summary>
        /// /MCR
        /// </summary>
        public static PdfCosName MCR = new PdfCosName("/MCR");
        /// <summary>
        /// /Metadata
        /// </summary>
        public static PdfCosName Metadata = new PdfCosName("/Metadata");
        /// <summary>
        /// /min
        /// </summary>
        public static PdfCosName min = new PdfCosName("/min");
        /// <summary>
        /// /Min
        /// </summary>
        public static PdfCosName Min = new PdfCosName("/Min");
        /// <summary>
        /// /MissingWidth
        /// </summary>
        public static PdfCosName MissingWidth = new PdfCosName("/MissingWidth");
        /// <summary>
        /// /MK
        /// </summary>
        public static PdfCosName MK = new PdfCosName("/MK");
        /// <summary>
        /// /MMType1
        /// </summary>
        public static PdfCosName MMType1 = new PdfCosName("/MMType1");
        /// <summary>
        /// /ModDate
        /// </summary>
        public static PdfCosName ModDate = new PdfCosName("/ModDate");
        /// <summary>
        /// /MR
        /// </summary>
        public static PdfCosName MR = new PdfCosName("/MR");
        /// <summary>
        /// /MS
        /// </summary>
        public static PdfCosName MS = new PdfCosName("/MS");
        /// <summary>
        /// /Multiply
        /// </summary>
        public static PdfCosName Multiply = new PdfCosName("/Multiply");
        /// <summary>
        /// /N
        /// </summary>
        public static PdfCosName N = new PdfCosName("/N");
        /// <summary>
        /// /n0
        /// </summary>
        public static PdfCosName n0 = new PdfCosName("/n0");
        /// <summary>
        /// /n1
        /// </summary>
        public static PdfCosName n1 = new PdfCosName("/n1");
        /// <summary>
        /// /n2
        /// </summary>
        public static PdfCosName n2 = new PdfCosName("/n2");
        /// <summary>
        /// /n3
        /// </summary>
        public static PdfCosName n3 = new PdfCosName("/n3");
        /// <summary>
        /// /n4
        /// </summary>
        public static PdfCosName n4 = new PdfCosName("/n4");
        /// <summary>
        /// /NA
        /// </summary>
        public static PdfCosName NA = new PdfCosName("/NA");
        /// <summary>
        /// /Name
        /// </summary>
        public static PdfCosName Name = new PdfCosName("/Name");
        /// <summary>
        /// /Named
        /// </summary>
        public static PdfCosName Named = new PdfCosName("/Named");
        /// <summary>
        /// /Names
        /// </summary>
        public static PdfCosName Names = new PdfCosName("/Names");
        /// <summary>
        /// /Navigation
        /// </summary>
        public static PdfCosName Navigation = new PdfCosName("/Navigation");
        /// <summary>
        /// /NavigationPane
        /// </summary>
        public static PdfCosName NavigationPane = new PdfCosName("/NavigationPane");
        /// <summary>
        /// /Near
        /// </summary>
        public static PdfCosName Near = new PdfCosName("/Near");
        /// <summary>
        /// /NeedAppearances
        /// </summary>
        public static PdfCosName NeedAppearances = new PdfCosName("/NeedAppearances");
        /// <summary>
        /// /NewWindow
        /// </summary>
        public static PdfCosName NewWindow = new PdfCosName("/NewWindow");
        /// <summary>
        /// /Next
        /// </summary>
        public static PdfCosName Next = new PdfCosName("/Next");
        /// <summary>
        /// /NextPage
        /// </summary>
        public static PdfCosName NextPage = new PdfCosName("/NextPage");
        /// <summary>
        /// /NM
        /// </summary>
        public static PdfCosName NM = new PdfCosName("/NM");
        /// <summary>
        /// /None
        /// </summary>
        public static PdfCosName None = new PdfCosName("/None");
        /// <summary>
        /// /NonFullScreenPageMode
        /// </summary>
        public static PdfCosName NonFullScreenPageMode = new PdfCosName("/NonFullScreenPageMode");
        /// <summary>
        /// /NonStruct
        /// </summary>
        public static PdfCosName NonStruct = new PdfCosName("/NonStruct");
        /// <summary>
        /// /Note
        /// </summary>
        public static PdfCosName Note = new PdfCosName("/Note");
        /// <summary>
        /// /NumCopies
        /// </summary>
        public static PdfCosName NumCopies = new PdfCosName("/NumCopies");
        /// <summary>
        /// /Nums
        /// </summary>
        public static PdfCosName Nums = new PdfCosName("/Nums");
        /// <summary>
        /// /O
        /// </summary>
        public static PdfCosName O = new PdfCosName("/O");
        /// <summary>
        /// /Obj
        /// </summary>
        public static PdfCosName Obj = new PdfCosName("/Obj");
        /// <summary>
        /// /OBJR
        /// </summary>
        public static PdfCosName OBJR = new PdfCosName("/OBJR");
        /// <summary>
        /// /ObjStm
        /// </summary>
        public static PdfCosName ObjStm = new PdfCosName("/ObjStm");
        /// <summary>
        /// /OC
        /// </summary>
        public static PdfCosName OC = new PdfCosName("/OC");
        /// <summary>
        /// /OCG
        /// </summary>
        public static PdfCosName OCG = new PdfCosName("/OCG");
        /// <summary>
        /// /OCGs
        /// </summary>
        public static PdfCosName OCGs = new PdfCosName("/OCGs");
        /// <summary>
        /// /OCMD
        /// </summary>
        public static PdfCosName OCMD = new PdfCosName("/OCMD");
        /// <summary>
        /// /OCProperties
        /// </summary>
        public static PdfCosName OCProperties = new PdfCosName("/OCProperties");
        /// <summary>
        /// /Off
        /// </summary>
        public static PdfCosName Off = new PdfCosName("/Off");
        /// <summary>
        /// /OFF
        /// </summary>
        public static PdfCosName OFF = new PdfCosName("/OFF");
        /// <summary>
        /// /ON
        /// </summary>
        public static PdfCosName ON = new PdfCosName("/ON");
        /// <summary>
        /// /OneColumn
        /// </summary>
        public static PdfCosName OneColumn = new PdfCosName("/OneColumn");
        /// <summary>
        /// /Open
        /// </summary>
        public static PdfCosName Open = new PdfCosName("/Open");
        /// <summary>
        /// /OpenAction
        /// </summary>
        public static PdfCosName OpenAction = new PdfCosName("/OpenAction");
        /// <summary>
        /// /OP
        /// </summary>
        public static PdfCosName OP = new PdfCosName("/OP");
        /// <summary>
        /// /op
        /// </summary>
        public static PdfCosName op = new PdfCosName("/op");
        /// <summary>
        /// /OPM
        /// </summary>
        public static PdfCosName OPM = new PdfCosName("/OPM");
        /// <summary>
        /// /Opt
        /// </summary>
        public static PdfCosName Opt = new PdfCosName("/Opt");
        /// <summary>
        /// /Order
        /// </summary>
        public static PdfCosName Order = new PdfCosName("/Order");
        /// <summary>
        /// /Ordering
        /// </summary>
        public static PdfCosName Ordering = new PdfCosName("/Ordering");
        /// <summary>
        /// /Oscillating
        /// </summary>
        public static PdfCosName Oscillating = new PdfCosName("/Oscillating");
        /// <summary>
        /// /Outlines
        /// </summary>
        public static PdfCosName Outlines = new PdfCosName("/Outlines");
        /// <summary>
        /// /OutputCondition
        /// </summary>
        public static PdfCosName OutputCondition = new PdfCosName("/OutputCondition");
        /// <summary>
        /// /OutputConditionIdentifier
        /// </summary>
        public static PdfCosName OutputConditionIdentifier = new PdfCosName("/OutputConditionIdentifier");
        /// <summary>
        /// /OutputIntent
        /// </summary>
        public static PdfCosName OutputIntent = new PdfCosName("/OutputIntent");
        /// <summary>
        /// /OutputIntents
        /// </summary>
        public static PdfCosName OutputIntents = new PdfCosName("/OutputIntents");
        /// <summary>
        /// /P
        /// </summary>
        public static PdfCosName P = new PdfCosName("/P");
        /// <summary>
        /// /Page
        /// </summary>
        public static PdfCosName Page = new PdfCosName("/Page");
        /// <summary>
        /// /PageLabels
        /// </summary>
        public static PdfCosName PageLabels = new PdfCosName("/PageLabels");
        /// <summary>
        /// /PageLayout
        /// </summary>
        public static PdfCosName PageLayout = new PdfCosName("/PageLayout");
        /// <summary>
        /// /PageMode
        /// </summary>
        public static PdfCosName PageMode = new PdfCosName("/PageMode");
        /// <summary>
        /// /Pages
        /// </summary>
        public static PdfCosName Pages = new PdfCosName("/Pages");
        /// <summary>
        /// /PaintType
        /// </summary>
        public static PdfCosName PaintType = new PdfCosName("/PaintType");
        /// <summary>
        /// /Panose
        /// </summary>
        public static PdfCosName Panose = new PdfCosName("/Panose");
        /// <summary>
        /// /Params
        /// </summary>
        public static PdfCosName Params = new PdfCosName("/Params");
        /// <summary>
        /// /Parent
        /// </summary>
        public static PdfCosName Parent = new PdfCosName("/Parent");
        /// <summary>
        /// /ParentTree
        /// </summary>
        public static PdfCosName ParentTree = new PdfCosName("/ParentTree");
        /// <summary>
        /// /PassContextClick
        /// </summary>
        public static PdfCosName PassContextClick = new PdfCosName("/PassContextClick");
        /// <summary>
        /// /Pattern
        /// </summary>
        public static PdfCosName Pattern = new PdfCosName("/Pattern");
        /// <summary>
        /// /PatternType
        /// </summary>
        public static PdfCosName PatternType = new PdfCosName("/PatternType");
        /// <summary>
        /// /PC
        /// </summary>
        public static PdfCosName PC = new PdfCosName("/PC");
        /// <summary>
        /// /PDF
        /// </summary>
        public static PdfCosName PDF = new PdfCosName("/PDF");
        /// <summary>
        /// /PDFDocEncoding
        /// </summary>
        public static PdfCosName PdfDocEncoding = new PdfCosName("/PDFDocEncoding");
        /// <summary>
        /// /Perceptual
        /// </summary>
        public static PdfCosName Perceptual = new PdfCosName("/Perceptual");
        /// <summary>
        /// /Perms
        /// </summary>
        public static PdfCosName Perms = new PdfCosName("/Perms");
        /// <summary>
        /// /Pg
        /// </summary>
        public static PdfCosName Pg = new PdfCosName("/Pg");
        /// <summary>
        /// /PI
        /// </summary>
        public static PdfCosName PI = new PdfCosName("/PI");
        /// <summary>
        /// /PickTrayByPdfSize
        /// </summary>
        public static PdfCosName PickTrayByPdfSize = new PdfCosName("/PickTrayByPdfSize");
        /// <summary>
        /// /PlayCount
        /// </summary>
        public static PdfCosName PlayCount = new PdfCosName("/PlayCount");
        /// <summary>
        /// /PO
        /// </summary>
        public static PdfCosName PO = new PdfCosName("/PO");
        /// <summary>
        /// /Polygon
        /// </summary>
        public static PdfCosName Polygon = new PdfCosName("/Polygon");
        /// <summary>
        /// /PolyLine
        /// </summary>
        public static PdfCosName PolyLine = new PdfCosName("/PolyLine");
        /// <summary>
        /// /Popup
        /// </summary>
        public static PdfCosName Popup = new PdfCosName("/Popup");
        /// <summary>
        /// /Position
        /// </summary>
        public static PdfCosName Position = new PdfCosName("/Position");
        /// <summary>
        /// /Predictor
        /// </summary>
        public static PdfCosName Predictor = new PdfCosName("/Predictor");
        /// <summary>
        /// /Preferred
        /// </summary>
        public static PdfCosName Preferred = new PdfCosName("/Preferred");
        /// <summary>
        /// /Presentation
        /// </summary>
        public static PdfCosName Presentation = new PdfCosName("/Presentation");
        /// <summary>
        /// /PreserveRB
        /// </summary>
        public static PdfCosName PreserveRB = new PdfCosName("/PreserveRB");
        /// <summary>
        /// /Prev
        /// </summary>
        public static PdfCosName Prev = new PdfCosName("/Prev");
        /// <summary>
        /// /PrevPage
        /// </summary>
        public static PdfCosName PrevPage = new PdfCosName("/PrevPage");
        /// <summary>
        /// /Print
        /// </summary>
        public static PdfCosName Print = new PdfCosName("/Print");
        /// <summary>
        /// /PrintArea
        /// </summary>
        public static PdfCosName PrintArea = new PdfCosName("/PrintArea");
        /// <summary>
        /// /PrintClip
        /// </summary>
        public static PdfCosName PrintClip = new PdfCosName("/PrintClip");
        /// <summary>
        /// /PrintPageRange
        /// </summary>
        public static PdfCosName PrintPageRange = new PdfCosName("/PrintPageRange");
        /// <summary>
        /// /PrintScaling
        /// </summary>
        public static PdfCosName PrintScaling = new PdfCosName("/PrintScaling");
        /// <summary>
        /// /PrintState
        /// </summary>
        public static PdfCosName PrintState = new PdfCosName("/PrintState");
        /// <summary>
        /// /Private
        /// </summary>
        public static PdfCosName Private = new PdfCosName("/Private");
        /// <summary>
        /// /ProcSet
        /// </summary>
        public static PdfCosName ProcSet = new PdfCosName("/ProcSet");
        /// <summary>
        /// /Producer
        /// </summary>
        public static PdfCosName Producer = new PdfCosName("/Producer");
        /// <summary>
        /// /Properties
        /// </summary>
        public static PdfCosName Properties = new PdfCosName("/Properties");
        /// <summary>
        /// /PS
        /// </summary>
        public static PdfCosName PS = new PdfCosName("/PS");
        /// <summary>
        /// /PushPin
        /// </summary>
        public static PdfCosName PushPin = new PdfCosName("/PushPin");
        /// <summary>
        /// /PV
        /// </summary>
        public static PdfCosName PV = new PdfCosName("/PV");
        /// <summary>
        /// /Q
        /// </summary>
        public static PdfCosName Q = new PdfCosName("/Q");
        /// <summary>
        /// /QuadPoints
        /// </summary>
        public static PdfCosName QuadPoints = new PdfCosName("/QuadPoints");
        /// <summary>
        /// /Quote
        /// </summary>
        public static PdfCosName Quote = new PdfCosName("/Quote");
        /// <summary>
        /// /R
        /// </summary>
        public static PdfCosName R = new PdfCosName("/R");
        /// <summary>
        /// /R2L
        /// </summary>
        public static PdfCosName R2L = new PdfCosName("/R2L");
        /// <summary>
        /// /Range
        /// </summary>
        public static PdfCosName Range = new PdfCosName("/Range");
        /// <summary>
        /// /RC
        /// </summary>
        public static PdfCosName RC = new PdfCosName("/RC");
        /// <summary>
        /// /RBGroups
        /// </summary>
        public static PdfCosName RBGroups = new PdfCosName("/RBGroups");
        /// <summary>
        /// /Reason
        /// </summary>
        public static PdfCosName Reason = new PdfCosName("/Reason");
        /// <summary>
        /// /Recipients
        /// </summary>
        public static PdfCosName Recipients = new PdfCosName("/Recipients");
        /// <summary>
        /// /Rect
        /// </summary>
        public static PdfCosName Rect = new PdfCosName("/Rect");
        /// <summary>
        /// /Reference
        /// </summary>
        public static PdfCosName Reference = new PdfCosName("/Reference");
        /// <summary>
        /// /Registry
        /// </summary>
        public static PdfCosName Registry = new PdfCosName("/Registry");
        /// <summary>
        /// /RegistryName
        /// </summary>
        public static PdfCosName RegistryName = new PdfCosName("/RegistryName");
        /// <summary>
        /// /RelativeColorimetric
        /// </summary>
        public static PdfCosName RelativeColorimetric = new PdfCosName("/RelativeColorimetric");
        /// <summary>
        /// /Rendition
        /// </summary>
        public static PdfCosName Rendition = new PdfCosName("/Rendition");
        /// <summary>
        /// /ResetForm
        /// </summary>
        public static PdfCosName ResetForm = new PdfCosName("/ResetForm");
        /// <summary>
        /// /Resources
        /// </summary>
        public static PdfCosName Resources = new PdfCosName("/Resources");
        /// <summary>
        /// /RI
        /// </summary>
        public static PdfCosName RI = new PdfCosName("/RI");
        /// <summary>
        /// /RichMedia
        /// </summary>
        public static PdfCosName RichMedia = new PdfCosName("/RichMedia");
        /// <summary>
        /// /RichMediaActivation
        /// </summary>
        public static PdfCosName RichMediaActivation = new PdfCosName("/RichMediaActivation");
        /// <summary>
        /// /RichMediaAnimation
        /// </summary>
        public static PdfCosName RichMediaAnimation = new PdfCosName("/RichMediaAnimation");
        /// <summary>
        /// /RichMediaCommand
        /// </summary>
        public static PdfCosName RichMediaCommand = new PdfCosName("/RichMediaCommand");
        /// <summary>
        /// /RichMediaConfiguration
        /// </summary>
        public static PdfCosName RichMediaConfiguration = new PdfCosName("/RichMediaConfiguration");
        /// <summary>
        /// /RichMediaContent
        /// </summary>
        public static PdfCosName RichMediaContent = new PdfCosName("/RichMediaContent");
        /// <summary>
        /// /RichMediaDeactivation
        /// </summary>
        public static PdfCosName RichMediaDeactivation = new PdfCosName("/RichMediaDeactivation");
        /// <summary>
        /// /RichMediaExecute
        /// </summary>
        public static PdfCosName RichMediaExecute = new PdfCosName("/RichMediaExecute");
        /// <summary>
        /// /RichMediaInstance
        /// </summary>
        public static PdfCosName RichMediaInstance = new PdfCosName("/RichMediaInstance");
        /// <summary>
        /// /RichMediaParams
        /// </summary>
        public static PdfCosName RichMediaParams = new PdfCosName("/RichMediaParams");
        /// <summary>
        /// /RichMediaPosition
        /// </summary>
        public static PdfCosName RichMediaPosition = new PdfCosName("/RichMediaPosition");
        /// <summary>
        /// /RichMediaPresentation
        /// </summary>
        public static PdfCosName RichMediaPresentation = new PdfCosName("/RichMediaPresentation");
        /// <summary>
        /// /RichMediaSettings
        /// </summary>
        public static PdfCosName RichMediaSettings = new PdfCosName("/RichMediaSettings");
        /// <summary>
        /// /RichMediaWindow
        /// </summary>
        public static PdfCosName RichMediaWindow = new PdfCosName("/RichMediaWindow");
        /// <summary>
        /// /RM
        /// </summary>
        public static PdfCosName RM = new PdfCosName("/RM");
        /// <summary>
        /// /RoleMap
        /// </summary>
        public static PdfCosName RoleMap = new PdfCosName("/RoleMap");
        /// <summary>
        /// /Root
        /// </summary>
        public static PdfCosName Root = new PdfCosName("/Root");
        /// <summary>
        /// /Rotate
        /// </summary>
        public static PdfCosName Rotate = new PdfCosName("/Rotate");
        /// <summary>
        /// /Rows
        /// </summary>
        public static PdfCosName Rows = new PdfCosName("/Rows");
        /// <summary>
        /// /RT
        /// </summary>
        public static PdfCosName RT = new PdfCosName("/RT");
        /// <summary>
        /// /RunLengthDecode
        /// </summary>
        public static PdfCosName RunLengthDecode = new PdfCosName("/RunLengthDecode");
        /// <summary>
        /// /RV
        /// </summary>
        public static PdfCosName RV = new PdfCosName("/RV");
        /// <summary>
        /// /S
        /// </summary>
        public static PdfCosName S = new PdfCosName("/S");
        /// <summary>
        /// /Saturation
        /// </summary>
        public static PdfCosName Saturation = new PdfCosName("/Saturation");
        /// <summary>
        /// /SA
        /// </summary>
        public static PdfCosName SA = new PdfCosName("/SA");
        /// <summary>
        /// /SC
        /// </summary>
        public static PdfCosName SC = new PdfCosName("/SC");
        /// <summary>
        /// /Schema
        /// </summary>
        public static PdfCosName Schema = new PdfCosName("/Schema");
        /// <summary>
        /// /Screen
        /// </summary>
        public static PdfCosName Screen = new PdfCosName("/Screen");
        /// <summary>
        /// /Scripts
        /// </summary>
        public static PdfCosName Scripts = new PdfCosName("/Scripts");
        /// <summary>
        /// /Sect
        /// </summary>
        public static PdfCosName Sect = new PdfCosName("/Sect");
        /// <summary>
        /// /Separation
        /// </summary>
        public static PdfCosName Separation = new PdfCosName("/Separation");
        /// <summary>
        /// /SetOCGState
        /// </summary>
        public static PdfCosName SetOCGState = new PdfCosName("/SetOCGState");
        /// <summary>
        /// /Settings
        /// </summary>
        public static PdfCosName Settings = new PdfCosName("/Settings");
        /// <summary>
        /// /Shading
        /// </summary>
        public static PdfCosName Shading = new PdfCosName("/Shading");
        /// <summary>
        /// /ShadingType
        /// </summary>
        public static PdfCosName ShadingType = new PdfCosName("/ShadingType");
        /// <summary>
        /// /Shift-JIS
        /// </summary>
        public static PdfCosName ShiftJIS = new PdfCosName("/Shift-JIS");
        /// <summary>
        /// /Sig
        /// </summary>
        public static PdfCosName Sig = new PdfCosName("/Sig");
        /// <summary>
        /// /SigFlags
        /// </summary>
        public static PdfCosName SigFlags = new PdfCosName("/SigFlags");
        /// <summary>
        /// /SigRef
        /// </summary>
        public static PdfCosName SigRef = new PdfCosName("/SigRef");
        /// <summary>
        /// /Simplex
        /// </summary>
        public static PdfCosName Simplex = new PdfCosName("/Simplex");
        /// <summary>
        /// /SinglePage
        /// </summary>
        public static PdfCosName SinglePage = new PdfCosName("/SinglePage");
        /// <summary>
        /// /Size
        /// </summary>
        public static PdfCosName Size = new PdfCosName("/Size");
        /// <summary>
        /// /SMask
        /// </summary>
        public static PdfCosName SMask = new PdfCosName("/SMask");
        /// <summary>
        /// /Sort
        /// </summary>
        public static PdfCosName Sort = new PdfCosName("/Sort");
        /// <summary>
        /// /Sound
        /// </summary>
        public static PdfCosName Sound = new PdfCosName("/Sound");
        /// <summary>
        /// /Span
        /// </summary>
        public static PdfCosName Span = new PdfCosName("/Span");
        /// <summary>
        /// /Speed
        /// </summary>
        public static PdfCosName Speed = new PdfCosName("/Speed");
        /// <summary>
        /// /Split
        /// </summary>
        public static PdfCosName Split = new PdfCosName("/Split");
        /// <summary>
        /// /Square
        /// </summary>
        public static PdfCosName Square = new PdfCosName("/Square");
        /// <summary>
        /// /Squiggly
        /// </summary>
        public static PdfCosName Squiggly = new PdfCosName("/Squiggly");
        /// <summary>
        /// /St
        /// </summary>
        public static PdfCosName St = new PdfCosName("/St");
        /// <summary>
        /// /Stamp
        /// </summary>
        public static PdfCosName Stamp = new PdfCosName("/Stamp");
        /// <summary>
        /// /Standard
        /// </summary>
        public static PdfCosName Standard = new PdfCosName("/Standard");
        /// <summary>
        /// /State
        /// </summary>
        public static PdfCosName State = new PdfCosName("/State");
        /// <summary>
        /// /StateModel
        /// </summary>
        public static PdfCosName StateModel = new PdfCosName("/StateModel");
        /// <summary>
        /// /StdCF
        /// </summary>
        public static PdfCosName StdCF = new PdfCosName("/StdCF");
        /// <summary>
        /// /StemH
        /// </summary>
        public static PdfCosName StemH = new PdfCosName("/StemH");
        /// <summary>
        /// /StemV
        /// </summary>
        public static PdfCosName StemV = new PdfCosName("/StemV");
        /// <summary>
        /// /StmF
        /// </summary>
        public static PdfCosName StmF = new PdfCosName("/StmF");
        /// <summary>
        /// /StrF
        /// </summary>
        public static PdfCosName StrF = new PdfCosName("/StrF");
        /// <summary>
        /// /StrikeOut
        /// </summary>
        public static PdfCosName StrikeOut = new PdfCosName("/StrikeOut");
        /// <summary>
        /// /StructParent
        /// </summary>
        public static PdfCosName StructParent = new PdfCosName("/StructParent");
        /// <summary>
        /// /StructParents
        /// </summary>
        public static PdfCosName StructParents = new PdfCosName("/StructParents");
        /// <summary>
        /// /StructTreeRoot
        /// </summary>
        public static PdfCosName StructTreeRoot = new PdfCosName("/StructTreeRoot");
        /// <summary>
        /// /Style
        /// </summary>
        public static PdfCosName Style = new PdfCosName("/Style");
        /// <summary>
        /// /SubFilter
        /// </summary>
        public static PdfCosName SubFilter = new PdfCosName("/SubFilter");
        /// <summary>
        /// /Subj
        /// </summary>
        public static PdfCosName Subj = new PdfCosName("/Subj");
        /// <summary>
        /// /Subject
        /// </summary>
        public static PdfCosName Subject = new PdfCosName("/Subject");
        /// <summary>
        /// /SubmitForm
        /// </summary>
        public static PdfCosName SubmitForm = new PdfCosName("/SubmitForm");
        /// <summary>
        /// /Subtype
        /// </summary>
        public static PdfCosName Subtype = new PdfCosName("/Subtype");
        /// <summary>
        /// /Supplement
        /// </summary>
        public static PdfCosName Supplement = new PdfCosName("/Supplement");
        /// <summary>
        /// /SV
        /// </summary>
        public static PdfCosName SV = new PdfCosName("/SV");
        /// <summary>
        /// /SW
        /// </summary>
        public static PdfCosName SW = new PdfCosName("/SW");
        /// <summary>
        /// /Symbol
        /// </summary>
        public static PdfCosName Symbol = new PdfCosName("/Symbol");
        /// <summary>
        /// /T
        /// </summary>
        public static PdfCosName T = new PdfCosName("/T");
        /// <summary>
        /// /TA
        /// </summary>
        public static PdfCosName TA = new PdfCosName("/TA");
        /// <summary>
        /// /Table
        /// </summary>
        public static PdfCosName Table = new PdfCosName("/Table");
        /// <summary>
        /// /Tabs
        /// </summary>
        public static PdfCosName Tabs = new PdfCosName("/Tabs");
        /// <summary>
        /// /TBody
        /// </summary>
        public static PdfCosName TBody = new PdfCosName("/TBody");
        /// <summary>
        /// /TD
        /// </summary>
        public static PdfCosName TD = new PdfCosName("/TD");
        /// <summary>
        /// /Text
        /// </summary>
        public static PdfCosName Text = new PdfCosName("/Text");
        /// <summary>
        /// /TF
        /// </summary>
        public static PdfCosName TF = new PdfCosName("/TF");
        /// <summary>
        /// /TFoot
        /// </summary>
        public static PdfCosName TFoot = new PdfCosName("/TFoot");
        /// <summary>
        /// /TH
        /// </summary>
        public static PdfCosName TH = new PdfCosName("/TH");
        /// <summary>
        /// /THead
        /// </summary>
        public static PdfCosName THead = new PdfCosName("/THead");
        /// <summary>
        /// /Thumb
        /// </summary>
        public static PdfCosName Thumb = new PdfCosName("/Thumb");
        /// <summary>
        /// /Threads
        /// </summary>
        public static PdfCosName Threads = new PdfCosName("/Threads");
        /// <summary>
        /// /TI
        /// </summary>
        public static PdfCosName TI = new PdfCosName("/TI");
        /// <summary>
        /// /Time
        /// </summary>
        public static PdfCosName Time = new PdfCosName("/Time");
        /// <summary>
        /// /TilingType
        /// </summary>
        public static PdfCosName TilingType = new PdfCosName("/TilingType");
        /// <summary>
        /// /Times-Roman
        /// </summary>
        public static PdfCosName TimesRoman = new PdfCosName("/Times-Roman");
        /// <summary>
        /// /Times-Bold
        /// </summary>
        public static PdfCosName TimesBold = new PdfCosName("/Times-Bold");
        /// <summary>
        /// /Times-Italic
        /// </summary>
        public static PdfCosName TimesItalic = new PdfCosName("/Times-Italic");
        /// <summary>
        /// /Times-BoldItalic
        /// </summary>
        public static PdfCosName TimesBoldItalic = new PdfCosName("/Times-BoldItalic");
        /// <summary>
        /// /Title
        /// </summary>
        public static PdfCosName Title = new PdfCosName("/Title");
        /// <summary>
        /// /TK
        /// </summary>
        public static PdfCosName TK = new PdfCosName("/TK");
        /// <summary>
        /// /TM
        /// </summary>
        public static PdfCosName TM = new PdfCosName("/TM");
        /// <summary>
        /// /TOC
        /// </summary>
        public static PdfCosName TOC = new PdfCosName("/TOC");
        /// <summary>
        /// /TOCI
        /// </summary>
        public static PdfCosName TOCI = new PdfCosName("/TOCI");
        /// <summary>
        /// /Toggle
        /// </summary>
        public static PdfCosName Toggle = new PdfCosName("/Toggle");
        /// <summary>
        /// /Toolbar
        /// </summary>
        public static PdfCosName Toolbar = new PdfCosName("/Toolbar");
        /// <summary>
        /// /ToUnicode
        /// </summary>
        public static PdfCosName ToUnicode = new PdfCosName("/ToUnicode");
        /// <summary>
        /// /TP
        /// </summary>
        public static PdfCosName TP = new PdfCosName("/TP");
        /// <summary>
        /// /TR
        /// </summary>
        public static PdfCosName TR = new PdfCosName("/TR");
        /// <summary>
        /// /TR2
        /// </summary>
        public static PdfCosName TR2 = new PdfCosName("/TR2");
        /// <summary>
        /// /Trans
        /// </summary>
        public static PdfCosName Trans = new PdfCosName("/Trans");
        /// <summary>
        /// /TransformParams
        /// </summary>
        public static PdfCosName TransformParams = new PdfCosName("/TransformParams");
        /// <summary>
        /// /TransformMethod
        /// </summary>
        public static PdfCosName TransformMethod = new PdfCosName("/TransformMethod");
        /// <summary>
        /// /Transparency
        /// </summary>
        public static PdfCosName Transparency = new PdfCosName("/Transparency");
        /// <summary>
        /// /Transparent
        /// </summary>
        public static PdfCosName Transparent = new PdfCosName("/Transparent");
        /// <summary>
        /// /Trapped
        /// </summary>
        public static PdfCosName Trapped = new PdfCosName("/Trapped");
        /// <summary>
        /// /TrimBox
        /// </summary>
        public static PdfCosName TrimBox = new PdfCosName("/TrimBox");
        /// <summary>
        /// /TrueType
        /// </summary>
        public static PdfCosName TrueType = new PdfCosName("/TrueType");
        /// <summary>
        /// /TU
        /// </summary>
        public static PdfCosName TU = new PdfCosName("/TU");
        /// <summary>
        /// /TwoColumnLeft
        /// </summary>
        public static PdfCosName TwoColumnLeft = new PdfCosName("/TwoColumnLeft");
        /// <summary>
        /// /TwoColumnRight
        /// </summary>
        public static PdfCosName TwoColumnRight = new PdfCosName("/TwoColumnRight");
        /// <summary>
        /// /TwoPageLeft
        /// </summary>
        public static PdfCosName TwoPageLeft = new PdfCosName("/TwoPageLeft");
        /// <summary>
        /// /TwoPageRight
        /// </summary>
        public static PdfCosName TwoPageRight = new PdfCosName("/TwoPageRight");
        /// <summary>
        /// /Tx
        /// </summary>
        public static PdfCosName Tx = new PdfCosName("/Tx");
        /// <summary>
        /// /Type
        /// </summary>
        public static PdfCosName Type = new PdfCosName("/Type");
        /// <summary>
        /// /Type0
        /// </summary>
        public static PdfCosName Type0 = new PdfCosName("/Type0");
        /// <summary>
        /// /Type1
        /// </summary>
        public static PdfCosName Type1 = new PdfCosName("/Type1");
        /// <summary>
        /// /Type3
        /// </summary>
        public static PdfCosName Type3 = new PdfCosName("/Type3");
        /// <summary>
        /// /U
        /// </summary>
        public static PdfCosName U = new PdfCosName("/U");
        /// <summary>
        /// /U3D
        /// </summary>
        public static PdfCosName U3D = new PdfCosName("/U3D");
        /// <summary>
        /// /U3DPath
        /// </summary>
        public static PdfCosName U3DPath = new PdfCosName("/U3DPath");
        /// <summary>
        /// /UF
        /// </summary>
        public static PdfCosName UF = new PdfCosName("/UF");
        /// <summary>
        /// /UHC
        /// </summary>
        public static PdfCosName UHC = new PdfCosName("/UHC");
        /// <summary>
        /// /Underline
        /// </summary>
        public static PdfCosName Underline = new PdfCosName("/Underline");
        /// <summary>
        /// /UR
        /// </summary>
        public static PdfCosName UR = new PdfCosName("/UR");
        /// <summary>
        /// /UR3
        /// </summary>
        public static PdfCosName UR3 = new PdfCosName("/UR3");
        /// <summary>
        /// /URI
        /// </summary>
        public static PdfCosName URI = new PdfCosName("/URI");
        /// <summary>
        /// /URL
        /// </summary>
        public static PdfCosName URL = new PdfCosName("/URL");
        /// <summary>
        /// /Usage
        /// </summary>
        public static PdfCosName Usage = new PdfCosName("/Usage");
        /// <summary>
        /// /UseAttachments
        /// </summary>
        public static PdfCosName UseAttachments = new PdfCosName("/UseAttachments");
        /// <summary>
        /// /UseNone
        /// </summary>
        public static PdfCosName UseNone = new PdfCosName("/UseNone");
        /// <summary>
        /// /UseOC
        /// </summary>
        public static PdfCosName UseOC = new PdfCosName("/UseOC");
        /// <summary>
        /// /UseOutlines
        /// </summary>
        public static PdfCosName UseOutlines = new PdfCosName("/UseOutlines");
        /// <summary>
        /// /User
        /// </summary>
        public static PdfCosName User = new PdfCosName("/User");
        /// <summary>
        /// /UserProperties
        /// </summary>
        public static PdfCosName UserProperties = new PdfCosName("/UserProperties");
        /// <summary>
        /// /UserUnit
        /// </summary>
        public static PdfCosName UserUnit = new PdfCosName("/UserUnit");
        /// <summary>
        /// /UseThumbs
        /// </summary>
        public static PdfCosName UseThumbs = new PdfCosName("/UseThumbs");
        /// <summary>
        /// /V
        /// </summary>
        public static PdfCosName V = new PdfCosName("/V");
        /// <summary>
        /// /V2
        /// </summary>
        public static PdfCosName V2 = new PdfCosName("/V2");
        /// <summary>
        /// /VA
        /// </summary>
        public static PdfCosName VA = new PdfCosName("/VA");
        /// <summary>
        /// /VAlign
        /// </summary>
        public static PdfCosName VAlign = new PdfCosName("/VAlign");
        /// <summary>
        /// /Version
        /// </summary>
        public static PdfCosName Version = new PdfCosName("/Version");
        /// <summary>
        /// /Vertices
        /// </summary>
        public static PdfCosName Vertices = new PdfCosName("/Vertices");
        /// <summary>
        /// /Video
        /// </summary>
        public static PdfCosName Video = new PdfCosName("/Video");
        /// <summary>
        /// /View
        /// </summary>
        public static PdfCosName View = new PdfCosName("/View");
        /// <summary>
        /// /Views
        /// </summary>
        public static PdfCosName Views = new PdfCosName("/Views");
        /// <summary>
        /// /ViewArea
        /// </summary>
        public static PdfCosName ViewArea = new PdfCosName("/ViewArea");
        /// <summary>
        /// /ViewClip
        /// </summary>
        public static PdfCosName ViewClip = new PdfCosName("/ViewClip");
        /// <summary>
        /// /ViewerPreferences
        /// </summary>
        public static PdfCosName ViewerPreferences = new PdfCosName("/ViewerPreferences");
        /// <summary>
        /// /ViewState
        /// </summary>
        public static PdfCosName ViewState = new PdfCosName("/ViewState");
        /// <summary>
        /// /VisiblePages
        /// </summary>
        public static PdfCosName VisiblePages = new PdfCosName("/VisiblePages");
        /// <summary>
        /// /VOffset
        /// </summary>
        public static PdfCosName VOffset = new PdfCosName("/VOffset");
        /// <summary>
        /// /W
        /// </summary>
        public static PdfCosName W = new PdfCosName("/W");
        /// <summary>
        /// /W2
        /// </summary>
        public static PdfCosName W2 = new PdfCosName("/W2");
        /// <summary>
        /// /Warichu
        /// </summary>
        public static PdfCosName Warichu = new PdfCosName("/Warichu");
        /// <summary>
        /// /WC
        /// </summary>
        public static PdfCosName WC = new PdfCosName("/WC");
        /// <summary>
        /// /Widget
        /// </summary>
        public static PdfCosName Widget = new PdfCosName("/Widget");
        /// <summary>
        /// /Width
        /// </summary>
        public static PdfCosName Width = new PdfCosName("/Width");
        /// <summary>
        /// /Widths
        /// </summary>
        public static PdfCosName Widths = new PdfCosName("/Widths");
        /// <summary>
        /// /Win
        /// </summary>
        public static PdfCosName Win = new PdfCosName("/Win");
        /// <summary>
        /// /WinAnsiEncoding
        /// </summary>
        public static PdfCosName WinAnsiEncoding = new PdfCosName("/WinAnsiEncoding");
        /// <summary>
        /// /Window
        /// </summary>
        public static PdfCosName Window = new PdfCosName("/Window");
        /// <summary>
        /// /Windowed
        /// </summary>
        public static PdfCosName Windowed = new PdfCosName("/Windowed");
        /// <summary>
        /// /Wipe
        /// </summary>
        public static PdfCosName Wipe = new PdfCosName("/Wipe");
        /// <summary>
        /// /WhitePoint
        /// </summary>
        public static PdfCosName WhitePoint = new PdfCosName("/WhitePoint");
        /// <summary>
        /// /WP
        /// </summary>
        public static PdfCosName WP = new PdfCosName("/WP");
        /// <summary>
        /// /WS
        /// </summary>
        public static PdfCosName WS = new PdfCosName("/WS");
        /// <summary>
        /// /X
        /// </summary>
        public static PdfCosName X = new PdfCosName("/X");
        /// <summary>
        /// /XA
        /// </summary>
        public static PdfCosName XA = new PdfCosName("/XA");
        /// <summary>
        /// /XD
        /// </summary>
        public static PdfCosName XD = new PdfCosName("/XD");
        /// <summary>
        /// /XFA
        /// </summary>
        public static PdfCosName XFA = new PdfCosName("/XFA");
        /// <summary>
        /// /XHeight
        /// </summary>
        public static PdfCosName XHeight = new PdfCosName("/XHeight");
        /// <summary>
        /// /XML
        /// </summary>
        public static PdfCosName XML = new PdfCosName("/XML");
        /// <summary>
        /// /XN
        /// </summary>
        public static PdfCosName XN = new PdfCosName("/XN");
        /// <summary>
        /// /XObject
        /// </summary>
        public static PdfCosName XObject = new PdfCosName("/XObject");
        /// <summary>
        /// /XStep
        /// </summary>
        public static PdfCosName XStep = new PdfCosName("/XStep");
        /// <summary>
        /// /XRef
        /// </summary>
        public static PdfCosName XRef = new PdfCosName("/XRef");
        /// <summary>
        /// /XRefStm
        /// </summary>
        public static PdfCosName XRefStm = new PdfCosName("/XRefStm");
        /// <summary>
        /// /XYZ
        /// </summary>
        public static PdfCosName XYZ = new PdfCosName("/XYZ");
        /// <summary>
        /// /YStep
        /// </summary>
        public static PdfCosName YStep = new PdfCosName("/YStep");
        /// <summary>
        /// /ZaDb
        /// </summary>
        public static PdfCosName ZaDb = new PdfCosName("/ZaDb");
        /// <summary>
        /// /ZapfDingbats
        /// </summary>
        public static PdfCosName ZapfDingbats = new PdfCosName("/ZapfDingbats");
        /// <summary>
        /// /Zoom
        /// </summary>
        public static PdfCosName Zoom = new PdfCosName("/Zoom");
    }
}
