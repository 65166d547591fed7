namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    /// <summary>
    /// It supports the case that there is more than one product for a DorsaVo Common data service (license file) and
    /// it is used within that service.
    /// </summary>
    public enum Product
    {
        /// <summary>
        /// Values are fixed numbers, likely stored or exchanged, so never renumber them; the gaps
        /// are unused values.
        /// </summary>
        Common,
        AllTrak = 2,
        AutoBidMechanical = 3,
        AutoBidSheetMetal = 4, //It is up to the Vulcan based software to discriminate between AutoBidMechanical and AutoBidSheetMetal
        PipeDesigner3D = 5,
        DuctDesigner3D = 7,
        InHouse = 8,
        Vulcan = 10,
        DesignLink = 12,
        AutoBidCombo = 16,
        QuickLink = 17,
        TFP = 18,
        MEPCatalog = 25,

        /// <summary>
        /// 255 marks an invalid product.
        /// </summary>
        None = 255, //This is being used for invalid license file requests.

        /// <summary>
        /// Other names callers use for the products above.
        /// </summary>
        AutoBid_Mechanical = AutoBidMechanical,
        ABMC = AutoBidMechanical,
        AutoBid_SheetMetal = AutoBidSheetMetal,
        ABSM = AutoBidSheetMetal,
        AutobidCombo = AutoBidCombo,
        ABCombo = AutoBidCombo,
        PD3D = PipeDesigner3D,
        DD3D = DuctDesigner3D,
        BrimetoCommon = Common,
        CommonBased = Common,
        DorsaVo_v3 = Common,
        QuickLink_LUS = QuickLink,
        Quickway = QuickLink,
        NONE = None,
        Unknown = None,
        DorsaVoUnknown = None,
        UnsetUser = None,

        /// <summary>
        /// Not found: GetProductFromString answers None for a name that is no product.
        /// </summary>
        EnumLimit = None,

        /// <summary>
        /// Every product at once: roles shared by all products, and no one product chosen.
        /// </summary>
        All = 26,
        ALL = All,
        Any = All,
        Global = All,
        AllIncludingTest = All,

        /// <summary>
        /// QuickLink agents and the message namespaces that are no products.
        /// </summary>
        Connect = 27,
        Contour = 28,
        Initiate = 29,
        Preinspect = 30,
        Standard = 31,
        Verify = 32,
        Client = 33,
        NameSpaceQpMsg = 34,
        NameSpaceAgent = 35,
        InternalAgentMessages = 36,
        UnknownCloudAgentMessages = 37,

        /// <summary>
        /// The members of the combo seat and its owner.
        /// </summary>
        QL40 = 38,
        AgGPS = 39,
        ComboSeatOwner = 40,

        Generic = 41,
        Applications = 42,
        Component = 43,
        Framework = 44,
        TheFramework = 45,
        Tools = 46,

        /// <summary>
        /// Legacy products whose databases are legacy databases.
        /// </summary>
        RTN_DCPower = 47,
        Studio2 = 48,
        OldCentral = 49,
        OldField = 50,

        Tacticad = 51,
        DataLink = 52,

        /// <summary>
        /// The management agent of the hub (agent id 254), which the Management Studio talks to.
        /// </summary>
        Management = 254,
        Hub = Management,
        ManagementStudio = Management,
    }
}
