/*
 * Shared constants for the block file layer: 512-byte big blocks, 128-byte property entries, and
 * the -2 and -1 block markers.
 */
namespace Velvario.ZENBETRO.poifs.common {
    internal struct POIFSConstants_Fields {
        
        internal static readonly int BIG_BLOCK_SIZE = 512;
        
        internal static readonly int END_OF_CHAIN = -2;
        
        internal static readonly int PROPERTY_SIZE = 128;
        
        internal static readonly int UNUSED_BLOCK = -1;
    }
}
