using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>Typed access to the entries of a props block by key.</summary>
	internal interface CPropHandler
	{
		int getShort(int type);

		int getInt(int type);

		double getDouble(int type);

		DateTime getTime(int type);

		DateTime getTimestamp(int type);

		bool getBoolean(int type);

		string getUnicodeString(int type);
	}
}
