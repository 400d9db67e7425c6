/*
 * Stores and loads trees of named objects, each with a class name, named properties and child
 * objects, through three readers and one writer. The stream writer builds a tree of
 * TcxStreamObjectData nodes holding TcxStreamPropertyData values as BeginWriteObject and
 * WriteProperty calls arrive, then Write serializes it depth first through a TWriter. The stream
 * reader does the reverse: Read loads the whole tree at once, and later lookups walk it by name
 * with a one-entry cache. The INI reader keeps each object in a section named "name: class", and
 * the registry reader keeps each object in a key under the storage path with a [ClassName] subkey.
 * Both of these turn stored text back into integer, float, date or string values.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace cxStorage
{
	#region TcxStreamReader
	[TUnitName("cxStorage")]
	public partial class TcxStreamReader: TcxCustomReader, IDisposable
	{
		/// <summary>
		/// FCurrentObject and FCurrentObjectFullName form a one-entry cache for GetObject, and Read
		/// clears them along with the tree.
		/// </summary>
		internal TcxStreamObjectData FCurrentObject;
		internal string FCurrentObjectFullName;
		/// <summary>
		/// Owns the whole loaded tree. Each Read frees it and builds a new one.
		/// </summary>
		internal TcxStreamObjectData FRootObject;
		/// <summary>
		/// Set only by SetStream, and Read needs it.
		/// </summary>
		internal TReader FReader;
	protected internal bool Disposed_;
		/// <summary>
		/// On a hit it returns the cached node without walking, but the hit test is an exact,
		/// case-sensitive string compare while InternalGetObject ignores case. So "Form" after
		/// "FORM" walks again. Only found nodes are cached, so a name that is missing walks the
		/// tree on every call.
		/// </summary>
		internal TcxStreamObjectData GetObject([In] string AObjectFullName)
		{
			TcxStreamObjectData GetObjectResult = default(TcxStreamObjectData);
			var S = new TStringList();
			try
			{
				string ObjectName = String.Empty;
				if (AObjectFullName == FCurrentObjectFullName)
					GetObjectResult = FCurrentObject;
				else
				{
					cxStorage.Units.cxStorage.ExtractObjectFullName(AObjectFullName, S, ref ObjectName);
					GetObjectResult = InternalGetObject(ObjectName, S);
					if (GetObjectResult != null)
					{
						FCurrentObjectFullName = AObjectFullName;
						FCurrentObject = GetObjectResult;
					}
				}
			}
			finally
			{
				S.Free();
			}

			return GetObjectResult;
		}

		/// <summary>
		/// Linear scan that returns the first property whose name matches exactly, with case
		/// counting. A null object gives null, so a failed GetObject can be passed straight in.
		/// </summary>
		internal TcxStreamPropertyData GetProperty(TcxStreamObjectData AObject, [In] string AName)
		{
			TcxStreamPropertyData GetPropertyResult = default(TcxStreamPropertyData);
			GetPropertyResult = null;
			if (AObject == null)
				return GetPropertyResult;
			int I;
			var stop = AObject.PropertyCount - 1;
			if (0 <= stop)
				for (I = 0; I <= stop; I++)
					if (AObject.get_Properties(I).Name == AName)
					{
						GetPropertyResult = AObject.get_Properties(I);
						break;
					}

			return GetPropertyResult;
		}

		/// <summary>
		/// Walks from the root through the parents to the named object, matching names without
		/// regard to case. Returns null when there is no such object.
		/// </summary>
		internal TcxStreamObjectData InternalGetObject([In] string AObjectName, TStringList AParents)
		{
			TcxStreamObjectData Result = FRootObject;
			int I;
			// The first name is checked against the root: AParents[0] when there are parents, or
			// the object name itself when there are none. With parents ["Root","Panel"] and name
			// "Grid", the root must be named "Root".
			if (Result == null || !SysUtils.SameText(Result.Name, AParents.Count > 0 ? AParents[0] : AObjectName))
				return null;
			// Continuing the example, I=1 finds "Panel" under the root and I=2 (equal to Count)
			// finds "Grid" under Panel. A missing step makes Result null, and the loop ends.
			for (I = 1; I <= AParents.Count && Result != null; I++)
				Result = Result.FindChild(I < AParents.Count ? AParents[I] : AObjectName);
			return Result;
		}

		/// <summary>
		/// Reads nothing until SetStream and then Read are called.
		/// </summary>
		public TcxStreamReader([In] string AStorageName) : base(AStorageName)
		{
			FReader = null;
			FRootObject = null;
			FCurrentObjectFullName = String.Empty;
		}

	#region Dispose
	/// <summary>
	/// The Disposed_ flag makes repeated calls do nothing. The reader and the whole tree are
	/// released together.
	/// </summary>
	public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FReader.Free();
				FRootObject?.Free();
				this.Disposed_ = true;
			}
		}

	#endregion
	/// <summary>
	/// The old tree is freed and the cache is cleared before reading, so GetObject cannot return a
	/// node from the freed tree. FReader must already be set by SetStream.
	/// </summary>
	public void Read()
		{
			FRootObject?.Free();
			FRootObject = new TcxStreamObjectData(String.Empty, String.Empty);
			FCurrentObject = null;
			FCurrentObjectFullName = String.Empty;
			FRootObject.Read(FReader);
		}

		/// <summary>
		/// AClassName is not used. Names are added in stored order, and an object that is not found
		/// adds nothing.
		/// </summary>
		public override void ReadProperties([In] string AObjectName, [In] string AClassName, TStrings AProperties)
		{
			int I;
			TcxStreamObjectData O;
			O = GetObject(AObjectName);
			if (O != null)
			{
				var stop = O.PropertyCount - 1;
				if (0 <= stop)
					for (I = 0; I <= stop; I++)
						AProperties.Add(O.get_Properties(I).Name);
			}
		}

		[return: Variant()]
		public override object ReadProperty([In] string AObjectName, [In] string AClassName, [In] string AName)
		{
			object ReadPropertyResult = default(object);
			TcxStreamPropertyData P;
			// A missing object or property yields a Null variant. A property stored with the null
			// tag also returns Null, because its value keeps the Null set when it was created
			// during loading.
			P = GetProperty(GetObject(AObjectName), AName);
			if (P != null)
				ReadPropertyResult = P.Value;
			else
				ReadPropertyResult = Variants.Null();
			return ReadPropertyResult;
		}

		public override void ReadChildren([In] string AObjectName, [In] string AClassName, TStrings AChildrenNames, TStrings AChildrenClassNames)
		{
			int I;
			TcxStreamObjectData O;
			O = GetObject(AObjectName);
			if (O != null)
				for (I = 0; I <= O.ChildCount - 1; I++)
				{
					AChildrenNames.Add(O[I].Name);
					AChildrenClassNames.Add(O[I].ClassName_);
				}
		}

		/// <summary>
		/// Any previous reader is freed first. Each reader buffers through cxBufferSize.
		/// </summary>
		public void SetStream(TStream AStream)
		{
			FReader.Free();
			FReader = new TReader(AStream, cxStorage.Units.cxStorage.cxBufferSize);
		}

	}

	#endregion
	#region TcxStreamObjectData
	[TUnitName("cxStorage")]
	public partial class TcxStreamObjectData: IDisposable
	{
		/// <summary>
		/// Class reference whose type handle points at TcxStreamObjectData, used by the static
		/// class-information methods below.
		/// </summary>
		public class StreamObjectDataFactory : ClassReference
		{
			public static StreamObjectDataFactory Instance = new StreamObjectDataFactory();
			public StreamObjectDataFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TcxStreamObjectData).TypeHandle;
			}
		}

		/// <summary>
		/// The name and class name are set by the constructor or by Read. The two lists hold the
		/// owned children and properties.
		/// </summary>
		internal string FClassName;
		internal TList FChildren;
		internal string FName;
		internal TList FProperties;
	protected internal bool Disposed_;
		/// <summary>
		/// Frees every property and child, then empties both lists so that no freed entry stays
		/// reachable through them.
		/// </summary>
		internal void Clear()
		{
			int I;
			var stop = FProperties.Count - 1;
			if (0 <= stop)
				for (I = 0; I <= stop; I++)
					(FProperties[I] as TcxStreamPropertyData).Free();
			FProperties.Clear();
			var stop2 = FChildren.Count - 1;
			if (0 <= stop2)
				for (I = 0; I <= stop2; I++)
					(FChildren[I] as TcxStreamObjectData).Free();
			FChildren.Clear();
		}

		internal int GetChildCount()
		{
			int GetChildCountResult = 0;
			GetChildCountResult = FChildren.Count;
			return GetChildCountResult;
		}

		internal TcxStreamObjectData GetChildren(int AIndex)
		{
			TcxStreamObjectData GetChildrenResult = default(TcxStreamObjectData);
			GetChildrenResult = FChildren[AIndex] as TcxStreamObjectData;
			return GetChildrenResult;
		}

		internal TcxStreamPropertyData GetProperties(int AIndex)
		{
			TcxStreamPropertyData GetPropertiesResult = default(TcxStreamPropertyData);
			GetPropertiesResult = FProperties[AIndex] as TcxStreamPropertyData;
			return GetPropertiesResult;
		}

		internal int GetPropertyCount()
		{
			int GetPropertyCountResult = 0;
			GetPropertyCountResult = FProperties.Count;
			return GetPropertyCountResult;
		}

		/// <summary>
		/// Both lists start empty. Read or AddChild and AddProperty fill them.
		/// </summary>
		public TcxStreamObjectData([In] string AName, [In] string AClassName)
		{
			FName = AName;
			FClassName = AClassName;
			FChildren = new TList();
			FProperties = new TList();
		}

	#region Dispose
	/// <summary>
	/// Clear releases the contents before the lists themselves are freed.
	/// </summary>
	public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Clear();
				FChildren.Free();
				FProperties.Free();
				this.Disposed_ = true;
			}
		}

	#endregion
	public void AddChild(TcxStreamObjectData AChild)
		{
			FChildren.Add(AChild);
		}

		public void AddProperty(TcxStreamPropertyData AProperty)
		{
			FProperties.Add(AProperty);
		}

		public void Read(TReader AReader)
		{
			int I;
			int J;
			int K;
			FName = AReader.ReadString();
			FClassName = AReader.ReadString();
			I = AReader.ReadInteger();
			for (J = I - 1; J >= 0; J--)
			{
				// A placeholder holding Null is added and then filled by Read, so a null tag
				// leaves it Null.
				AddProperty(new TcxStreamPropertyData(String.Empty, Variants.Null()));
				((TcxStreamPropertyData) (FProperties.Last())).Read(AReader);
			}
			I = AReader.ReadInteger();
			for (K = I - 1; K >= 0; K--)
			{
				AddChild(new TcxStreamObjectData(String.Empty, String.Empty));
				((TcxStreamObjectData) (FChildren.Last())).Read(AReader);
			}
		}

		/// <summary>
		/// Writes the layout that Read reads, children recursively.
		/// </summary>
		public void Write(TWriter AWriter)
		{
			int I;
			AWriter.WriteString(FName);
			AWriter.WriteString(FClassName);
			// Each count is written ahead of its items so that Read knows how many to consume.
			AWriter.WriteInteger(PropertyCount);
			for (I = 0; I <= PropertyCount - 1; I++)
				get_Properties(I).Write(AWriter);
			AWriter.WriteInteger(ChildCount);
			for (I = 0; I <= ChildCount - 1; I++)
				GetChildren(I).Write(AWriter);
		}

		/// <summary>
		/// The first child with the name, compared without regard to case, or null.
		/// </summary>
		public TcxStreamObjectData FindChild([In] string AName)
		{
			// Returns the first match only, so a later child with the same name, in any case,
			// cannot be reached by name.
			int I;
			for (I = 0; I <= ChildCount - 1; I++)
				if (SysUtils.SameText(GetChildren(I).Name, AName))
					return GetChildren(I);
			return null;
		}

		[Browsable(false)]
		public int ChildCount
		{
			get
			{
				return GetChildCount();
			}
		}

		[Browsable(false)]
		[IndexerName("Children")]
		public TcxStreamObjectData this[int AIndex]
		{
			get
			{
				return GetChildren(AIndex);
			}
		}

		[Browsable(false)]
		public string Name
		{
			get
			{
				string NameResult = default(string);
				NameResult = FName;
				return NameResult;
			}
		}

		[Browsable(false)]
		public string ClassName_
		{
			get
			{
				string ClassNameResult = default(string);
				ClassNameResult = FClassName;
				return ClassNameResult;
			}
		}

		/// <summary>
		/// Index range is whatever the underlying TList accepts, from 0 to PropertyCount - 1.
		/// </summary>
		public TcxStreamPropertyData get_Properties(int AIndex)
		{
			TcxStreamPropertyData Result = default(TcxStreamPropertyData);
			Result = GetProperties(AIndex);
			return Result;
		}

		[Browsable(false)]
		public int PropertyCount
		{
			get
			{
				return GetPropertyCount();
			}
		}

		/// <summary>
		/// Releases the object through TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(StreamObjectDataFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(StreamObjectDataFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(StreamObjectDataFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(StreamObjectDataFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(StreamObjectDataFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(StreamObjectDataFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(StreamObjectDataFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	#endregion
	#region TcxStreamPropertyData
	[TUnitName("cxStorage")]
	public partial class TcxStreamPropertyData
	{
		public class StreamPropertyDataFactory : ClassReference
		{
			public static StreamPropertyDataFactory Instance = new StreamPropertyDataFactory();
			public StreamPropertyDataFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TcxStreamPropertyData).TypeHandle;
			}
		}

		/// <summary>
		/// Stream tag meaning "no value follows"; ReadValue and WriteValue both use it.
		/// </summary>
		private const int vtNull = 0;

		/// <summary>
		/// Compared against the results of Variants.VarType in WriteValue to pick a stream tag.
		/// </summary>
		private const int varEmpty = 0;
		private const int varNull = 1;
		private const int varSmallint = 2;
		private const int varInteger = 3;
		private const int varSingle = 4;
		private const int varDouble = 5;
		private const int varCurrency = 6;
		private const int varDate = 7;
		private const int varOleStr = 8;
		private const int varDispatch = 9;
		private const int varError = 10;
		private const int varBoolean = 11;
		private const int varVariant = 12;
		private const int varUnknown = 13;
		private const int varDecimal = 14;
		private const int varShortInt = 16;
		private const int varByte = 17;
		private const int varWord = 18;
		private const int varLongWord = 19;
		private const int varInt64 = 20;
		private const int varUInt64 = 21;

		internal string FName;
		[Variant()]
		internal object FValue;
		/// <summary>
		/// Reads the integer tag, then only the value that tag names. A tag that matches no case
		/// reads nothing more and leaves FValue as it was.
		/// </summary>
		internal void ReadValue(TReader AReader)
		{
			int T;
			T = AReader.ReadInteger();
			switch (T)
			{
				case vtNull:
					break;
				case cxStorage.Units.cxStorage.cxStreamBoolean:
					FValue = AReader.ReadBoolean();
					break;
				case cxStorage.Units.cxStorage.cxStreamChar:
					// The char is turned back into a byte, so a byte value written by WriteValue
					// comes back as a byte.
					FValue = (byte) AReader.ReadChar();
					break;
				case cxStorage.Units.cxStorage.cxStreamCurrency:
					FValue = AReader.ReadCurrency();
					break;
				case cxStorage.Units.cxStorage.cxStreamDate:
					FValue = AReader.ReadDate();
					break;
				case cxStorage.Units.cxStorage.cxStreamFloat:
					FValue = AReader.ReadFloat();
					break;
				case cxStorage.Units.cxStorage.cxStreamInteger:
					FValue = AReader.ReadInteger();
					break;
				case cxStorage.Units.cxStorage.cxStreamSingle:
					FValue = AReader.ReadSingle();
					break;
				case cxStorage.Units.cxStorage.cxStreamString:
					FValue = AReader.ReadString();
					break;
				case cxStorage.Units.cxStorage.cxStreamWideString:
					FValue = AReader.ReadWideString();
					break;
			}
		}

		/// <summary>
		/// Writes the type tag, then the value. Variant types with no value written here get the
		/// null tag alone.
		/// </summary>
		internal void WriteValue(TWriter AWriter)
		{
			int V;
			// The variant type code chooses the tag and the writer call below.
			V = Variants.VarType(FValue);
			switch (V)
			{
				case varEmpty:
					goto default;
				case varNull:
					goto default;
				// All integer variant kinds share the cxStreamInteger tag and are narrowed to Int32.
				// For example, a Word of 500 is written as tag 6 followed by 500.
				case varSmallint:
				case varInteger:
				case varShortInt:
				case varWord:
				case varLongWord:
				case varInt64:
				case varUInt64:
					AWriter.WriteInteger(cxStorage.Units.cxStorage.cxStreamInteger);
					// Convert.ToInt32 throws OverflowException for values outside Int32, e.g. an
					// Int64 of 3000000000.
					AWriter.WriteInteger(Convert.ToInt32(FValue));
					break;
				case varSingle:
					AWriter.WriteInteger(cxStorage.Units.cxStorage.cxStreamSingle);
					AWriter.WriteSingle(Convert.ToSingle(FValue));
					break;
				case varDouble:
					AWriter.WriteInteger(cxStorage.Units.cxStorage.cxStreamFloat);
					AWriter.WriteFloat(Convert.ToDouble(FValue));
					break;
				case varCurrency:
					AWriter.WriteInteger(cxStorage.Units.cxStorage.cxStreamCurrency);
					// Goes through decimal to reach Currency.
					AWriter.WriteCurrency((Currency) Convert.ToDecimal(FValue));
					break;
				case varDate:
					AWriter.WriteInteger(cxStorage.Units.cxStorage.cxStreamDate);
					AWriter.WriteDate(Convert.ToDateTime(FValue));
					break;
				// OLE strings use the cxStreamString tag and are read back with ReadString, not
				// ReadWideString.
				case varOleStr:
					AWriter.WriteInteger(cxStorage.Units.cxStorage.cxStreamString);
					AWriter.WriteString(Convert.ToString(FValue));
					break;
				case varDispatch:
					goto default;
				case varError:
					goto default;
				case varBoolean:
					AWriter.WriteInteger(cxStorage.Units.cxStorage.cxStreamBoolean);
					AWriter.WriteBoolean(Convert.ToBoolean(FValue));
					break;
				case varVariant:
					goto default;
				case varUnknown:
					goto default;
				case varDecimal:
					goto default;
				case varByte:
					AWriter.WriteInteger(cxStorage.Units.cxStorage.cxStreamChar);
					// A byte is written as a char under the char tag, and ReadValue casts it back
					// to byte.
					AWriter.WriteChar(Convert.ToChar(FValue));
					break;
				default:
					// Only the tag is written, so no value bytes follow and ReadValue reads
					// nothing more.
					AWriter.WriteInteger(vtNull);
					break;
			}
		}

		/// <summary>
		/// Used both for values from WriteProperty and for the empty placeholders Read fills.
		/// </summary>
		public TcxStreamPropertyData(string AName, [Variant()] object AValue)
		{
			FName = AName;
			FValue = AValue;
		}

		/// <summary>
		/// Name first, then tag and value, in the same order Write uses.
		/// </summary>
		public void Read(TReader AReader)
		{
			FName = AReader.ReadString();
			ReadValue(AReader);
		}

		public void Write(TWriter AWriter)
		{
			AWriter.WriteString(FName);
			WriteValue(AWriter);
		}

		[Browsable(false)]
		public string Name
		{
			get
			{
				string NameResult = default(string);
				NameResult = FName;
				return NameResult;
			}
		}

		[Browsable(false)]
		[Variant()]
		public object Value
		{
			[return: Variant()]
			get
			{
				object ValueResult = default(object);
				ValueResult = FValue;
				return ValueResult;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(StreamPropertyDataFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(StreamPropertyDataFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(StreamPropertyDataFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(StreamPropertyDataFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(StreamPropertyDataFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(StreamPropertyDataFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(StreamPropertyDataFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	#endregion
	#region TcxIniFileReader
	[TUnitName("cxStorage")]
	public class TcxIniFileReader: TcxCustomReader, IDisposable
	{
		/// <summary>
		/// Lets code holding a CustomReaderFactory create this reader from a storage name. The
		/// static ReadFrom hides the base field of the same name.
		/// </summary>
		public class IniFileReaderFactory : CustomReaderFactory
		{
			public static new IniFileReaderFactory ReadFrom = new IniFileReaderFactory();
			public IniFileReaderFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TcxIniFileReader).TypeHandle;
			}
			public override object CreateInstance([In] string AStorageName)
			{
				return new TcxIniFileReader(AStorageName);
			}
		}

		/// <summary>
		/// The INI content is held in memory by TMemIniFile. The three lists are index-aligned per
		/// section and start null until CreateLists builds them.
		/// </summary>
		internal TMemIniFile FIniFile;
		internal TStringList FPathList;
		internal TStringList FObjectNameList;
		internal TStringList FClassNameList;
	protected internal bool Disposed_;
		/// <summary>
		/// Built once. Later calls do nothing while all three lists exist. Paths are stored in
		/// upper case so that ReadChildren matches them without regard to case.
		/// </summary>
		internal void CreateLists()
		{
			TStringList S;
			int I;
			string APath = default(string);
			string AObjectName = default(string);
			string AClassName = default(string);
			if (FPathList == null || FObjectNameList == null || FClassNameList == null)
			{
				FPathList = new TStringList();
				FObjectNameList = new TStringList();
				FClassNameList = new TStringList();
				S = new TStringList();
				try
				{
					FIniFile.ReadSections(S);
					var stop = S.Count - 1;
					if (0 <= stop)
						for (I = 0; I <= stop; I++)
						{
							GetSectionDetail(S[I], ref APath, ref AObjectName, ref AClassName);
							FPathList.Add(SysUtils.UpperCase(APath));
							FObjectNameList.Add(AObjectName);
							FClassNameList.Add(AClassName);
						}
				}
				finally
				{
					S.Free();
				}
			}
		}

		/// <summary>
		/// Splits a section name into path, object name and class name. For "Form/Panel/Grid:
		/// TGrid", each '/' moves the text so far into the path, giving "Form/Panel/". The ':' ends
		/// the object name "Grid", and the rest, " TGrid", becomes the class.
		/// </summary>
		internal void GetSectionDetail([In] string ASection, ref string APath, ref string AObjectName, ref string AClassName)
		{
			int I;
			string AName;
			AName = String.Empty;
			APath = String.Empty;
			AObjectName = String.Empty;
			AClassName = String.Empty;
			var stop = ASection?.Length ?? 0;
			if (1 <= stop)
				for (I = 1; I <= stop; I++)
					if (ASection[I - 1] == '/')
					{
						APath = APath + AName + '/';
						AName = String.Empty;
					}
					else
						if (ASection[I - 1] == ':')
						{
							AObjectName = AName;
							AName = String.Empty;
						}
						else
							AName += ASection[I - 1];
			// Only the class name is trimmed, and the object name is not. A section without ':'
			// leaves the object name empty and treats the last segment as the class.
			AClassName = SysUtils.Trim(AName);
		}

		/// <summary>
		/// Loads the named INI file. The section lists are built later, on the first ReadChildren.
		/// </summary>
		public TcxIniFileReader([In] string AStorageName) : base(AStorageName)
		{
			FIniFile = new TMemIniFile(AStorageName);
			FPathList = null;
			FObjectNameList = null;
			FClassNameList = null;
		}

	#region Dispose
	public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FIniFile.Free();
				FPathList.Free();
				FObjectNameList.Free();
				FClassNameList.Free();
				this.Disposed_ = true;
			}
		}

	#endregion
	/// <summary>
	/// Builds the same "name: class" section form that GetSectionDetail splits, and adds that
	/// section's key names.
	/// </summary>
	public override void ReadProperties([In] string AObjectName, [In] string AClassName, TStrings AProperties)
		{
			string Section;
			Section = AObjectName + ": " + AClassName;
			FIniFile.ReadSection(Section, AProperties);
		}

		[return: Variant()]
		public override object ReadProperty([In] string AObjectName, [In] string AClassName, [In] string AName)
		{
			object ReadPropertyResult = default(object);
			string Section;
			string S;
			int I = 0;
			double D = 0.0;
			Section = AObjectName + ": " + AClassName;
			S = FIniFile.ReadString(Section, AName, String.Empty);
			// Tried in this order: string value, Int32, double, then DateTimeOrStr. For example
			// "42" gives int 42 and "3.5" gives double 3.5. "1,5" fails both parses, because the
			// invariant culture is used and thousands separators are not allowed, so it goes to
			// DateTimeOrStr. A missing key reads as an empty string and takes that same final
			// path.
			if (cxStorage.Units.cxStorage.IsStringValue(ref S))
				ReadPropertyResult = S;
			else
			{
				if (Int32.TryParse(S, NumberStyles.Integer, CultureInfo.InvariantCulture, out I))
					ReadPropertyResult = I;
				else
				{
					if (Double.TryParse(S, NumberStyles.Float, CultureInfo.InvariantCulture, out D))
						ReadPropertyResult = D;
					else
						ReadPropertyResult = cxStorage.Units.cxStorage.DateTimeOrStr(S);
				}
			}
			return ReadPropertyResult;
		}

		public override void ReadChildren([In] string AObjectName, [In] string AClassName, TStrings AChildrenNames, TStrings AChildrenClassNames)
		{
			int I;
			string S;
			CreateLists();
			// A non-empty name gets a trailing '/' to match stored paths: "Form/Panel" becomes
			// "FORM/PANEL/" and matches the section "Form/Panel/Grid: TGrid". An empty name
			// matches top-level sections, whose path is empty.
			if (!String.IsNullOrEmpty(AObjectName))
				S = SysUtils.UpperCase(AObjectName) + "/";
			else
				S = SysUtils.UpperCase(AObjectName);
			var stop = FPathList.Count - 1;
			if (0 <= stop)
				for (I = 0; I <= stop; I++)
					if (FPathList[I] == S)
					{
						AChildrenNames.Add(FObjectNameList[I]);
						AChildrenClassNames.Add(FClassNameList[I]);
					}
		}
	}

	#endregion
	#region TcxRegistryReader
	[TUnitName("cxStorage")]
	public class TcxRegistryReader: TcxCustomReader, IDisposable
	{
		public class RegistryReaderFactory : CustomReaderFactory
		{
			public static new RegistryReaderFactory ReadFrom = new RegistryReaderFactory();
			public RegistryReaderFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TcxRegistryReader).TypeHandle;
			}
			public override object CreateInstance([In] string AStorageName)
			{
				return new TcxRegistryReader(AStorageName);
			}
		}

		/// <summary>
		/// The registry's open key changes with ReadProperties and ReadChildren, and ReadProperty
		/// reads from whatever key is open.
		/// </summary>
		internal TRegistry FRegistry;
	protected internal bool Disposed_;
		/// <summary>
		/// Opens the storage key without creating it (false), and the result of OpenKey is not
		/// checked.
		/// </summary>
		public TcxRegistryReader([In] string AStorageName) : base(AStorageName)
		{
			FRegistry = new TRegistry();
			FRegistry.OpenKey(cxStorage.Units.cxStorage.GenRegistryPath(AStorageName), false);
		}

	#region Dispose
	public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FRegistry.Free();
				this.Disposed_ = true;
			}
		}

	#endregion
	/// <summary>
	/// The path is rebuilt from the storage root each time. Parents ["Form","Panel"] with object
	/// "Grid" give root + "\Form\Panel\Grid". When the key opens, it stays current for the
	/// ReadProperty and ReadChildren calls that follow. When it does not, AProperties is left
	/// unchanged.
	/// </summary>
	public override void ReadProperties([In] string AObjectName, [In] string AClassName, TStrings AProperties)
		{
			int I;
			TStringList S = new TStringList();
			string ObjectName = default(string);
			string Path;
			try
			{
				cxStorage.Units.cxStorage.ExtractObjectFullName(AObjectName, S, ref ObjectName);
				Path = cxStorage.Units.cxStorage.GenRegistryPath(StorageName);
				var stop = S.Count - 1;
				if (0 <= stop)
					for (I = 0; I <= stop; I++)
						Path = Path + "\\" + S[I];
				if (FRegistry.OpenKey(Path + "\\" + ObjectName, false))
					FRegistry.GetValueNames(AProperties);
			}
			finally
			{
				S.Free();
			}
		}

		[return: Variant()]
		public override object ReadProperty([In] string AObjectName, [In] string AClassName, [In] string AName)
		{
			// Object and class names are not used, so the value comes from the currently open key.
			// Binary data is read as a float. Strings are tried only as double, not as integer, so
			// "42" returns 42.0. Any other type returns Null.
			switch (FRegistry.GetDataType(AName))
			{
				case TRegDataType.rdInteger:
					return FRegistry.ReadInteger(AName);
				case TRegDataType.rdBinary:
					return FRegistry.ReadFloat(AName);
				case TRegDataType.rdString:
				case TRegDataType.rdExpandString:
					string S;
					S = FRegistry.ReadString(AName);
					if (cxStorage.Units.cxStorage.IsStringValue(ref S))
						return S;
					else
					{
						double D = 0.0;
						if (Double.TryParse(S, NumberStyles.Float, CultureInfo.InvariantCulture, out D))
							return D;
						else
							return cxStorage.Units.cxStorage.DateTimeOrStr(S);
					}
				default:
					return Variants.Null();
			}
		}

		public override void ReadChildren([In] string AObjectName, [In] string AClassName, TStrings AChildrenNames, TStrings AChildrenClassNames)
		{
			int I;
			string CurrentPath;
			// Lists the subkeys of the current key, which includes the [ClassName] metadata
			// subkey.
			FRegistry.GetKeyNames(AChildrenNames);
			var stop = AChildrenNames.Count - 1;
			if (0 <= stop)
				for (I = 0; I <= stop; I++)
					if (AChildrenNames[I] == "[ClassName]")
					{
						AChildrenNames.Delete(I);
						break;
					}
			// Saved because opening each child's subkey below moves the current key.
			CurrentPath = FRegistry.CurrentPath;
			var stop3 = AChildrenNames.Count - 1;
			if (0 <= stop3)
				for (I = 0; I <= stop3; I++)
				{
					// Reads each child's class from its [ClassName] subkey. CloseKey drops the
					// current key, so the saved path is reopened before the next child.
					FRegistry.OpenKey(AChildrenNames[I] + "\\[ClassName]", false);
					AChildrenClassNames.Add(FRegistry.ReadString("ClassName"));
					FRegistry.CloseKey();
					FRegistry.OpenKey(CurrentPath, false);
				}
		}
	}

	#endregion
	#region TcxStreamWriter
	[TUnitName("cxStorage")]
	public partial class TcxStreamWriter: TcxCustomWriter, IDisposable
	{
		/// <summary>
		/// FCurrentObject is the node that WriteProperty fills. FRootObject owns the tree until
		/// Write frees it, and FWriter is set by SetStream.
		/// </summary>
		internal TcxStreamObjectData FCurrentObject;
		internal TcxStreamObjectData FRootObject;
		internal TWriter FWriter;
	protected internal bool Disposed_;
		/// <summary>
		/// No stream or tree yet. SetStream and BeginWriteObject come first.
		/// </summary>
		public TcxStreamWriter([In] string AStorageName, [DefaultParameterValue(true)] bool AReCreate) : base(AStorageName, AReCreate)
		{
			FWriter = null;
			FRootObject = null;
			FCurrentObject = null;
		}

	#region Dispose
	public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FWriter.Free();
				FRootObject?.Free();
				this.Disposed_ = true;
			}
		}

	#endregion
		/// <summary>
		/// Places a new node in the tree and makes it current: with no parents it is the root,
		/// otherwise a child of the node the parents lead to (AParents[0] names the root).
		/// </summary>
		internal void CreateObject([In] string AObjectName, [In] string AClassName, TStringList AParents)
		{
			TcxStreamObjectData AParent = FRootObject;
			int I;
			// AParents[0] is taken to be the root without comparing names. With ["Root","Panel"],
			// I=1 finds "Panel" under the root and the new node is added there. If a step is
			// missing, AParent becomes null, and the new node is current but is attached to no
			// tree.
			for (I = 1; I <= AParents.Count - 1 && AParent != null; I++)
				AParent = AParent.FindChild(AParents[I]);
			FCurrentObject = new TcxStreamObjectData(AObjectName, AClassName);
			// With no parents the node replaces the root, and the writer no longer references the
			// previous root.
			if (AParents.Count == 0)
				FRootObject = FCurrentObject;
			else
				AParent?.AddChild(FCurrentObject);
		}

	/// <summary>
	/// Must come before the WriteProperty calls for that object, because properties go to the node
	/// created here.
	/// </summary>
	public override void BeginWriteObject([In] string AObjectName, [In] string AClassName)
		{
			TStringList S = new TStringList();
			string ObjectName = default(string);
			try
			{
				cxStorage.Units.cxStorage.ExtractObjectFullName(AObjectName, S, ref ObjectName);
				CreateObject(ObjectName, AClassName, S);
			}
			finally
			{
				S.Free();
			}
		}

		/// <summary>
		/// Any previous writer is freed first.
		/// </summary>
		public void SetStream(TStream AStream)
		{
			FWriter.Free();
			FWriter = new TWriter(AStream, cxStorage.Units.cxStorage.cxBufferSize);
		}

		/// <summary>
		/// Serializes the whole tree, then frees it. A second call with no new BeginWriteObject
		/// writes nothing. SetStream must come first whenever a tree exists.
		/// </summary>
		public void Write()
		{
			if (FRootObject != null)
				FRootObject.Write(FWriter);
			FRootObject?.Free();
			FRootObject = null;
			FCurrentObject = null;
		}

		public override void WriteProperty([In] string AObjectName, [In] string AClassName, [In] string AName, [Variant()] object AValue)
		{
			// The object and class names are not used, and the value goes to the current node.
			// Before any BeginWriteObject it is dropped. Duplicate names are all kept, and
			// GetProperty later returns the first.
			if (FCurrentObject != null)
				FCurrentObject.AddProperty(new TcxStreamPropertyData(AName, AValue));
		}

	}

	#endregion
}
