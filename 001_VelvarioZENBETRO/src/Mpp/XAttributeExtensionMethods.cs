/*
 * Extension helpers that read an optional XAttribute and return the caller's default when the
 * attribute is null.
 */
using System;
using System.Xml.Linq;

namespace Velvario.ZENBETRO.Mpp {
    public static class XAttributeExtensionMethods {
        public static Byte[] Base64ToByteOrDefault(this XAttribute mXAttribute, Byte[] mDefaultValue) {
            // A present attribute that is not valid Base64 throws FormatException instead of
            // falling back to the default.
            return (mXAttribute == null) ? mDefaultValue : Convert.FromBase64String(mXAttribute.Value);
        }

        public static string ValueOrDefault(this XAttribute mXAttribute, string mDefaultValue) {
            return (mXAttribute == null) ? mDefaultValue : mXAttribute.Value;
        }

        public static int ToIntOrDefault(this XAttribute mXAttribute, int mDefaultValue) {
            int result = mDefaultValue;
            // TryParse sets result to zero when it fails, so the default is put back; a missing
            // attribute keeps the default.
            if (mXAttribute != null && !Int32.TryParse(mXAttribute.Value, out result))
                result = mDefaultValue;
            return result;
        }
    }
}
