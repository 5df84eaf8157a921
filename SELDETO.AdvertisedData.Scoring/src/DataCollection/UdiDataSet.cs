using System.Linq;
using System.Text;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    public class UdiDataSet : DataSetBase
    {
        private const int scanRecordOffset = 9; //First 9 bytes are SELDETO byte and set header
        private const int maxBytesInUdi = 11; //Based on the AED React SELDETO Firmware
        private const int hexCharsPerByte = 2; //Number of hex characters needed to represent 1 byte

        public UdiDataSet (byte[] scanRecord)
            : base (scanRecord)
        {
            SensorId = DeserializeUdi(scanRecord);
        }

        public override DataSetType DataSetType => DataSetType.DataSetUid;
        public string SensorId { get; set; }

        public static string DeserializeUdi(byte[] scanRecord)
        {   //[9] to [19], in reverse order, written as hex
            if (scanRecord.Length < 20)
            {
                return null;
            }

            var udiBytes = scanRecord.Skip(scanRecordOffset).Take(maxBytesInUdi).Reverse();
            var stringBuilder = new StringBuilder(hexCharsPerByte * maxBytesInUdi);
            foreach (byte data in udiBytes)
            {
                stringBuilder.AppendFormat("{0:x2}", data);
            }

            return stringBuilder.ToString();
        }

        public override string ToString()
        {
            return base.ToString() + " " + SensorId;
        }
    }
}
