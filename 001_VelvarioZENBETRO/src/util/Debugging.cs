namespace Velvario.ZENBETRO.util
{
    /// <summary>Dumps of raw stream bytes, as the save path's debugging steps write them.</summary>
    public static class Debugging
    {
        /// <summary>Writes the bytes to the file, replacing it.</summary>
        public static void DumpBinaryToFile(byte[] data, string path)
        {
            System.IO.File.WriteAllBytes(path, data);
        }
    }
}
