namespace Belsavel.Core
{
    /// <summary>
    /// A message that turns itself into bytes and back, and names the key its bytes are stored
    /// under (SelfDescribingProtobufMessage keeps that key beside the bytes).
    /// </summary>
    public interface ISerializableByteArray
    {
        byte[] Serialize();
        void Deserialize(byte[] bytes);
        string GetSerializationKey();
    }
}
