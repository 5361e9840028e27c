/*
 * Maps a device instance used in requests (aliasInstance) to the instance of the real device
 * (deviceInstance); see MessageType.ApplyAlias.
 */
namespace BACnetLibrary
{
    public class DeviceAlias
    {
        public uint aliasInstance;
        public uint deviceInstance;

        public DeviceAlias()
        {
        }

        public DeviceAlias(uint aliasInstance, uint deviceInstance)
        {
            this.aliasInstance = aliasInstance;
            this.deviceInstance = deviceInstance;
        }

        public override string ToString()
        {
            return string.Format("Alias {0} -> {1}", aliasInstance, deviceInstance);
        }
    }
}
