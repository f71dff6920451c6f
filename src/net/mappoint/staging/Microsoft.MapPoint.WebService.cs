/*
 * Declares the map service's enumerations as C# enums for XML serialization. The XmlType attribute
 * places each one in the service's schema namespace, and XmlSerializer writes the member name as
 * text. Renaming a member therefore breaks the exchange, while reordering changes only its integer
 * value. Enums without explicit values count from 0 in declaration order. The three marked Flags
 * give each member its own bit, so members combine with bitwise OR and serialize as a
 * space-separated list of names.
 */
namespace TelviLia.net.mappoint.staging {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum RouteHighlightColor {
        
        /// <summary>
        /// DefaultColor is 0, the value that a new or zeroed field of this type holds.
        /// </summary>
        DefaultColor,
        
        Green,
        
        Yellow,
        
        Cyan,
        
        Red,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://s.mappoint.net/mappoint-30/")]
    [System.FlagsAttribute()]
    public enum RouteResultMask {
        
        /// <summary>
        /// No member is 0; Itinerary | CalculatedRouteRepresentation is 3, with both bits set.
        /// </summary>
        Itinerary = 1,
        
        CalculatedRouteRepresentation = 2,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum SearchOperatorFlag {
        
        /// <summary>
        /// And is 0 and Or is 1.
        /// </summary>
        And,
        
        Or,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum SegmentPreference {
        
        /// <summary>
        /// Quickest is 0, so an unset preference reads as Quickest.
        /// </summary>
        Quickest,
        
        Shortest,
        
        PreferredRoads,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum SnapType {
        
        Normal,
        
        City,
        
        NearestRoad,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum SortDirection {
        
        Ascending,
        
        Descending,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum SpatialRelation {
        
        WithinArea,
        
        TouchesArea,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum DistanceUnit {
        
        /// <summary>
        /// Kilometer is 0 and Mile is 1, so an unset unit reads as Kilometer.
        /// </summary>
        Kilometer,
        
        Mile,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum MapFontSize {
        
        /// <summary>
        /// Values run in size order from Smallest at 0, through Medium at 2, to Largest at 4.
        /// </summary>
        Smallest,
        
        Smaller,
        
        Medium,
        
        Larger,
        
        Largest,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum MapReturnType {
        
        /// <summary>
        /// ReturnImage is 0, the default.
        /// </summary>
        ReturnImage,
        
        ReturnUrl,
        
        ReturnSecureUrl,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum MapStyle {
        
        /// <summary>
        /// Thirty-three members are numbered 0 to 32. For example, LocatorBW is 6 and Europe is 32,
        /// so inserting a member shifts every later number.
        /// </summary>
        DefaultStyle,
        
        Locator,
        
        Terrain,
        
        Road,
        
        Political,
        
        Small,
        
        LocatorBW,
        
        TerrainBW,
        
        RoadBW,
        
        PoliticalBW,
        
        SmallBW,
        
        Comprehensive,
        
        PhysicalFeatures,
        
        Tectonic,
        
        EarthByDay,
        
        EarthByNight,
        
        Ecoregions,
        
        Climate,
        
        TemperatureJanuary,
        
        TemperatureJuly,
        
        PrecipitationJanuary,
        
        PrecipitationJuly,
        
        PrecipitationAnnual,
        
        Languages,
        
        Religions,
        
        PopulationDensity,
        
        Parks,
        
        TimeZones,
        
        Outline,
        
        Phone,
        
        PhoneBW,
        
        Night,
        
        Europe,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum PaletteType {
        
        /// <summary>
        /// Color is 0, the default.
        /// </summary>
        Color,
        
        GrayScale,
        
        Monochrome,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    [System.FlagsAttribute()]
    public enum DataSourceCapability {
        
        /// <summary>
        /// Test one capability with (value &amp; CanRoute) != 0. CanDrawMaps | CanRoute is 9, and
        /// all seven bits together give 127.
        /// </summary>
        CanDrawMaps = 1,
        
        CanFindPlaces = 2,
        
        CanFindNearby = 4,
        
        CanRoute = 8,
        
        CanFindAddress = 16,
        
        HasIcons = 32,
        
        DataServiceQuery = 64,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum DirectionAction {
        
        /// <summary>
        /// Twenty-four members are numbered 0 to 23, with Other as the default at 0.
        /// </summary>
        Other,
        
        Depart,
        
        Arrive,
        
        TurnLeft,
        
        TurnRight,
        
        BearLeft,
        
        BearRight,
        
        Merge,
        
        Continue,
        
        TurnBack,
        
        TakeRoundabout,
        
        ConstructionDelay,
        
        ConstructionStop,
        
        NameChange,
        
        LeftLeft,
        
        LeftRight,
        
        RightLeft,
        
        RightRight,
        
        TakeRamp,
        
        TakeRampLeft,
        
        TakeRampRight,
        
        KeepStraight,
        
        KeepLeft,
        
        KeepRight,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    public enum DirectionType {
        
        /// <summary>
        /// Driving is 0 and Waypoint is 5.
        /// </summary>
        Driving,
        
        Border,
        
        StartOfDay,
        
        EndOfDay,
        
        Warning,
        
        Waypoint,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://s.mappoint.net/mappoint-30/")]
    [System.FlagsAttribute()]
    public enum FindResultMask {
        
        /// <summary>
        /// LatLongFlag | AddressFlag is 5, and all six flags together give 63.
        /// </summary>
        LatLongFlag = 1,
        
        EntityFlag = 2,
        
        AddressFlag = 4,
        
        BestMapViewFlag = 8,
        
        MatchDetailsFlag = 16,
        
        RooftopFlag = 32,
    }
}
