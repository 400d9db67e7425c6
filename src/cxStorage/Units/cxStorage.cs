/*
 * Converts values to and from the text forms used for stored properties: byte streams as
 * "Hex:"-prefixed hex strings, booleans, enumeration names, sets written as bracketed comma lists,
 * quoted strings and slash-separated object paths. The enumeration and set conversions take the
 * allowed names as a params array, where a name's position is its ordinal or its bit number. Parse
 * failures raise EPropertyConvertError, and bad hex digits raise EcxHexStringConvertError. The
 * static constructor sets cxBufferSize to 500000 before calling InitializeStorage.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxClasses.Units;
using cxLibraryStrs.Units;
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using static cxLibraryStrs.Units.cxLibraryStrs;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Classes;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.TypInfo;
using static Borland.Vcl.Units.Variants;
using static cxClasses.Units.cxClasses;


namespace cxStorage.Units
{
	public sealed class cxStorage
	{
		public static int cxBufferSize;
		public const byte cxStreamBoolean = 1;
		public const byte cxStreamChar = 2;
		public const byte cxStreamCurrency = 3;
		public const byte cxStreamDate = 4;
		public const byte cxStreamFloat = 5;
		public const byte cxStreamInteger = 6;
		public const byte cxStreamSingle = 7;
		public const byte cxStreamString = 8;
		public const byte cxStreamWideString = 9;
		static cxStorage()
		{
			cxBufferSize = 500000;
			InitializeStorage();
		}
		/// <summary>
		/// читает содержимое потока AStream и возвращает его в виде HEX-строки с префиксом "Hex:"
		/// </summary>
		public static string StreamToString(TStream AStream)
		{
			string result;
			if (AStream == null || AStream.Size == 0L)
			{
				result = "";
			}
			else
			{
				AStream.Position = 0L;
				// The buffer holds the stream's bytes, and the size is cast to int, so streams
				// over 2 GB cannot be handled. An empty or null stream yields "" with no "Hex:"
				// prefix.
				byte[] buffer = new byte[(int)AStream.Size];
				AStream.ReadBuffer(buffer, (int)AStream.Size);
				// StringOf turns each byte into one character, and each character then becomes two
				// hex digits. Example: bytes 0A FF give "Hex:0AFF".
				result = StringOf(buffer);
				result = "Hex:" + StringToHexString(result);
			}
			return result;
		}
		/// <summary>
		/// записывает в поток AStream данные из HEX-строки с префиксом "Hex:"
		/// </summary>
		public static void StringToStream(string AValue, TStream AStream)
		{
			// At least six characters are needed: four for the prefix and two for one byte. The
			// first four are dropped without being compared with "Hex:".
			if (AStream != null && (AValue?.Length ?? 0) >= 6)
			{
				AValue = AValue.Remove(0, 4);
				if ((AValue?.Length ?? 0) > 0)
				{
					AValue = HexStringToString(AValue);
					// BytesOf gives one byte per decoded character, so the count written equals
					// the length of the decoded string.
					AStream.WriteBuffer(BytesOf(AValue), AValue?.Length ?? 0);
				}
			}
		}
		/// <summary>
		/// преобразует строку, переданную в параметр AString из обычного формата в HEX-строку
		/// </summary>
		public static string StringToHexString([In] string AString)
		{
			int I;
			string result;
			result = "";
			int FORLIM = AString?.Length ?? 0;
			for (I = 1; I <= FORLIM; I++)
			{
				// IntToHex pads to at least two digits, so each character up to 255 gives exactly
				// two, which is what HexStringToString reads.
				result += IntToHex(AString[I - 1], 2);
			}
			return result;
		}
		internal static byte HexDigitValue(char AHex)
		{
			byte result = default;
			// The unsigned difference wraps characters below '0' to large values, so one
			// comparison checks both ends of the range. Example: 'c' falls into the third branch
			// and gives 2 + 10 = 12; any other character throws.
			if ((uint)(AHex - '0') <= '9' - '0')
			{
				result = (byte)((byte)AHex - '0');
			}
			else if ((uint)(AHex - 'A') <= 'F' - 'A')
			{
				result = (byte)((byte)AHex - 'A' + 10);
			}
			else if ((uint)(AHex - 'a') <= 'f' - 'a')
			{
				result = (byte)((byte)AHex - 'a' + 10);
			}
			else
			{
				throw new EcxHexStringConvertError("");
			}
			return result;
		}
		/// <summary>
		/// преобразует строку, переданную в параметр AHexString из HEX-строки в обычный строковый формат
		/// </summary>
		public static string HexStringToString([In] string AHexString)
		{
			int I;
			string result;
			result = "";
			I = 1;
			// Reads two digits per step, the first as the high nibble. Example: "4A" gives 4 * 16
			// + 10 = 74, the character 'J'. A trailing odd digit is skipped because each step
			// needs both characters; empty or null input gives "".
			while (I < (AHexString?.Length ?? 0))
			{
				result += System.Convert.ToChar((HexDigitValue(AHexString[I - 1]) << 4) + HexDigitValue(AHexString[I + 1 - 1]));
				I += 2;
			}
			return result;
		}
		public static bool StringToBoolean([In] string AString)
		{
			bool result;
			// The comparison ignores case, so "true" and "True" both parse; any other text throws.
			if (string.Compare(UpperCase(AString), "TRUE") == 0)
			{
				result = true;
			}
			else if (string.Compare(UpperCase(AString), "FALSE") == 0)
			{
				result = false;
			}
			else
			{
				throw new EPropertyConvertError("");
			}
			return result;
		}
		public static string EnumerationToString([In] int AValue, params string[] AEnumNames)
		{
			if (AEnumNames != null)
			{
				AEnumNames = (string[])AEnumNames.Clone();
			}
			string result;
			// Negative or too-large values throw; otherwise the name at that index is returned, so
			// 1 with ("a", "b") gives "b".
			if (AValue >= 0)
			{
				if (AValue <= (AEnumNames != null ? AEnumNames.Length : 0) - 1)
				{
					result = AEnumNames[AValue];
					return result;
				}
			}
			throw new EPropertyConvertError("");
		}
		public static int StringToEnumeration([In] string AValue, params string[] AEnumNames)
		{
			if (AEnumNames != null)
			{
				AEnumNames = (string[])AEnumNames.Clone();
			}
			int tmp, I;
			int result;
			string S = UpperCase(AValue);
			tmp = (AEnumNames != null ? AEnumNames.Length : 0) - 1;
			I = 0;
			if (tmp >= I)
			{
				tmp++;
				do
				{
					// Case-insensitive linear search that returns the first matching index; if no
					// name matches, it throws.
					if (string.Compare(S, UpperCase(AEnumNames[I])) == 0)
					{
						result = I;
						return result;
					}
					I += 1;
				} while (I != tmp);
			}
			throw new EPropertyConvertError("");
		}
		public static string SetToString([In] object ASet, int ASize, params string[] AEnumNames)
		{
			if (AEnumNames != null)
			{
				AEnumNames = (string[])AEnumNames.Clone();
			}
			int I;
			int AS = (int)System.Convert.ChangeType(ASet, typeof(int));
			if (ASize < 4)
			{
				// For sets narrower than four bytes, only the low ASize * 8 bits are kept; ASize 1
				// masks with (1 << 8) - 1 = 255.
				AS &= (1 << (ASize << 3)) - 1;
			}
			string SV = "";
			I = 0;
			do
			{
				if ((AS & 1U) != 0)
				{
					if (I > (AEnumNames != null ? AEnumNames.Length : 0) - 1)
					{
						throw new EPropertyConvertError("");
					}
					if (string.Compare(SV, "") != 0)
					{
						SV += ",";
					}
					SV += AEnumNames[I];
				}
				// The unsigned shift keeps a set top bit from filling the value with ones in the
				// remaining iterations.
				AS = (int)((uint)AS >> 1);
				I += 1;
			} while (I != 32);
			SV = "[" + SV + "]";
			return SV;
		}
		internal static int FindEnumIndex([In] ref EnumNameList AEnumList, [In] string AStr)
		{
			int tmp, I;
			int result = -1;
			string S = UpperCase(AStr);
			tmp = (AEnumList.AEnumNames != null ? AEnumList.AEnumNames.Length : 0) - 1;
			I = 0;
			if (tmp >= I)
			{
				tmp++;
				do
				{
					if (string.Compare(S, UpperCase(AEnumList.AEnumNames[I])) == 0)
					{
						result = I;
						break;
					}
					I += 1;
				} while (I != tmp);
			}
			return result;
		}
		internal static void AddEnumFlag([In] ref EnumNameList AEnumList, [In] string AStr)
		{
			int I = FindEnumIndex(ref AEnumList, AStr);
			// Names that are not found are ignored without raising an error, so StringToSet passes
			// over them.
			if (I != -1)
			{
				I = 1 << I;
				AEnumList.AInt |= I;
			}
		}
		public static void StringToSet(string AString, ref object ASet, int ASize, params string[] AEnumNames)
		{
			if (AEnumNames != null)
			{
				AEnumNames = (string[])AEnumNames.Clone();
			}
			EnumNameList B;
			B.AEnumNames = AEnumNames;
			if (string.Compare(AString, "") != 0 && AString[0] == '[')
			{
				if (AString[(AString?.Length ?? 0) - 1] == ']')
				{
					B.AInt = 0;
					int tmp, I;
					string S = "";
					// Both brackets are stripped, then the text is split on commas. Spaces are
					// kept, so "[a, b]" looks up " b", which does not match "b". Example: "[a,c]"
					// with ("a", "b", "c") sets bits 0 and 2, giving 5.
					AString = AString.Substring(1);
					AString = AString.Substring(0, (AString?.Length ?? 0) - 1);
					tmp = AString?.Length ?? 0;
					I = 1;
					if (tmp >= I)
					{
						tmp++;
						do
						{
							if (AString[I - 1] == ',')
							{
								AddEnumFlag(ref B, S);
								S = "";
							}
							else
							{
								S += AString[I - 1];
							}
							I += 1;
						} while (I != tmp);
					}
					if (string.Compare(S, "") != 0)
					{
						AddEnumFlag(ref B, S);
					}
					// The result is boxed as the enum type of the incoming ASet, so ASet must
					// already hold a value of that type; "[]" gives 0.
					ASet = Enum.ToObject(ASet.GetType(), (B.AInt));
					return;
				}
			}
			throw new EPropertyConvertError("");
		}
		internal static string GenRegistryPath([In] string ARoot)
		{
			string result = ARoot;
			// Adds a leading backslash when it is missing, so "A\B" becomes "\A\B"; an empty
			// string stays empty.
			if ((result?.Length ?? 0) > 0 && result[0] != '\\')
			{
				result = "\\" + result;
			}
			return result;
		}
		[return: Variant]
		internal static object DateTimeOrStr(string AValue)
		{
			object result;
			TDateTime ResultDT;
			// Returns a TDateTime when the text parses as a date or time, and otherwise the
			// original string.
			if (TryStrToDateTime(AValue, out ResultDT))
			{
				result = ResultDT;
			}
			else
			{
				result = AValue;
			}
			return result;
		}
		internal static void ExtractObjectFullName([In] string AObjectFullName, TStrings AParents, ref string AObjectName)
		{
			// When AParents is null, nothing happens and AObjectName is not cleared. Otherwise
			// each segment before a '/' is appended to AParents and the last segment becomes the
			// name: "Form1/Panel1/Grid" adds Form1 and Panel1 and sets Grid.
			if (AParents != null)
			{
				AObjectName = "";
				int I, tmp;
				string S = "";
				tmp = AObjectFullName?.Length ?? 0;
				I = 1;
				if (tmp >= I)
				{
					tmp++;
					do
					{
						if (AObjectFullName[I - 1] == '/')
						{
							AParents.Add(S);
							S = "";
						}
						else
						{
							S += AObjectFullName[I - 1];
						}
						I += 1;
					} while (I != tmp);
				}
				AObjectName = S;
			}
		}
		internal static string CorrectStringValue(string AValue)
		{
			// Wraps the value in double quotes; IsStringValue strips them again.
			var ret = "\"" + AValue + "\"";
			return ret;
		}
		internal static bool IsStringValue(ref string AValue)
		{
			bool result = false;
			// Returns true and strips one pair of quotes only when the value has at least two
			// characters and both ends are quotes; otherwise AValue is left as it was.
			if ((AValue?.Length ?? 0) >= 2)
			{
				if (AValue[0] == '"')
				{
					if (AValue[(AValue?.Length ?? 0) - 1] == '"')
					{
						AValue = AValue.Substring(1);
						AValue = AValue.Substring(0, (AValue?.Length ?? 0) - 1);
						result = true;
					}
				}
			}
			return result;
		}
		public static void InitializeStorage()
		{
		}
		#region References to the unit's types
		private static class StorageTypeReferenceHolder
		{
			private static IcxStoredObject IcxStoredObject;
			private static IcxStoredParent IcxStoredParent;
			private static EcxStorage EcxStorage;
			private static EcxHexStringConvertError EcxHexStringConvertError;
			private static TcxStorageMode TcxStorageMode;
			private static TcxStorageModes TcxStorageModes;
			private static TcxGetStorageModesEvent TcxGetStorageModesEvent;
			private static TcxTestClassPropertyEvent TcxTestClassPropertyEvent;
			private static TcxGetComponentByNameEvent TcxGetComponentByNameEvent;
			private static TcxGetUseInterfaceOnlyEvent TcxGetUseInterfaceOnlyEvent;
			private static TcxStorage TcxStorage;
			private static TcxCustomReader TcxCustomReader;
			private static TcxCustomWriter TcxCustomWriter;
			private static TcxRegistryReader TcxRegistryReader;
			private static TcxRegistryWriter TcxRegistryWriter;
			private static TcxIniFileReader TcxIniFileReader;
			private static TcxIniFileWriter TcxIniFileWriter;
			private static TcxStreamReader TcxStreamReader;
			private static TcxStreamWriter TcxStreamWriter;
			private static TcxStreamPropertyData TcxStreamPropertyData;
			private static TcxStreamObjectData TcxStreamObjectData;
		}
		#endregion
	}
}
