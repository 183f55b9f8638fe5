/*
 * Builds and reads the length-prefixed frames exchanged with the chat server. The length counts
 * the 4 command bytes plus the text, which is why DecodeCommand reads length - 4 bytes.
 */
using System.IO;
using System.Text;

// A frame: 4-byte little-endian length of what follows, 4-byte command, UTF-8 text.
public class AddProtocol
{
  public static byte[] IncodeCommand(int command, string data)
  {
    byte[] text = Encoding.UTF8.GetBytes(data);
    MemoryStream stream = new MemoryStream();
    BinaryWriter writer = new BinaryWriter(stream);
    // For "hi" this writes 6, then the command, then the 2 text bytes.
    writer.Write(4 + text.Length);
    writer.Write(command);
    writer.Write(text);
    return stream.ToArray();
  }

  public static byte[] IncodeCommand(int command, string[] data)
  {
    return IncodeCommand(command, string.Join("|", data));
  }

  public static string DecodeCommand(BinaryReader reader, out int command)
  {
    int length = reader.ReadInt32();
    command = reader.ReadInt32();
    return Encoding.UTF8.GetString(reader.ReadBytes(length - 4));
  }
}
