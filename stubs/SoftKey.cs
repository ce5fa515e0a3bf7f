// Stand-in for the USB licence dongle (加密锁) and its vendor SDK, a device that can't be had here.
// It answers like a machine with no dongle plugged in: every call fails with a non-zero code.
namespace EleInvoicePrint
{
    public class SoftKey
    {
        private const short NoKey = -1;

        public short FindPort(short start, ref string keyPath)
        {
            return NoKey;
        }

        public short GetID(ref int id0, ref int id1, string keyPath)
        {
            return NoKey;
        }

        public short GetProduceDate(ref string produceDate, string keyPath)
        {
            return NoKey;
        }

        public short ReadString(ref string outStr, int addr, string hKey, string lKey, string keyPath)
        {
            return NoKey;
        }
    }
}
