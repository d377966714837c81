// Stand-in for the vendor's BMP580 register definitions (root namespace BMP580): the command register addresses the
// plug-in names.
namespace BMP580
{
    public enum BAP_REG_COMMAND_REGISTERS
    {
        BAP_BMP5_TEMP_DATA_XLSB = 0x1D,
    }
}
