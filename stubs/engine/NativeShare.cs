// Stand-in for the NativeShare plugin: the device's share sheet, which is not rebuilt.
public class NativeShare
{
}
