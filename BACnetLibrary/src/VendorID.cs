/*
 * Gives each listed vendor its numeric identifier explicitly, so reordering members keeps their
 * values and any unlisted identifier stays unnamed.
 */
namespace BACnetLibrary
{
    /**
     * Vendor Identifiers used within the protocol to identify vendor-specific limits or features.
     */
    public enum VendorID
    {
        Siemens = 7,
        ASI_Controls = 162,
        Karg = 260,
        BACTest = 343,
        ConnectEx = 462,
        ATI_Airtest_Technologies = 484,
        Enlighted = 516,
        Sangmyung = 573,
        Echelon = 908
    }
}
