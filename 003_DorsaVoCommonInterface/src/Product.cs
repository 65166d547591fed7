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
        None = 255 //This is being used for invalid license file requests.
    }
}
