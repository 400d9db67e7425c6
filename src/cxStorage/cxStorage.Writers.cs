/*
 * Writes objects' properties as name/value pairs into either an INI file held in memory or a tree
 * of registry keys, and each writer is built by its nested factory from a storage name and a
 * recreate flag. Callers bracket each object with BeginWriteObject and, for the registry writer,
 * EndWriteObject, calling WriteProperty in between. WriteProperty picks a typed write call from
 * the value's variant type code. The INI writer changes only its in-memory copy until Dispose
 * writes the file, while the registry writer writes as it goes and tracks which key is open.
 */
namespace cxStorage {

using Borland.Delphi;
using Borland.Vcl;

[Borland.Delphi.TUnitNameAttribute("cxStorage")]
public class TcxIniFileWriter : TcxCustomWriter, System.IDisposable {
    public class IniFileWriterFactory : TcxCustomWriter.CustomWriterFactory {
        public static new IniFileWriterFactory WriteTo = new IniFileWriterFactory();
        public IniFileWriterFactory() : base() {
            this.FInstanceTypeHandle = typeof(TcxIniFileWriter).TypeHandle;
        }
        public override object CreateInstance([System.Runtime.InteropServices.In] string AStorageName, bool AReCreate) {
            return new TcxIniFileWriter(AStorageName, AReCreate);
        }
    }
    internal TMemIniFile FIniFile;
    protected internal bool Disposed_;
    public TcxIniFileWriter([System.Runtime.InteropServices.In] string AStorageName, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AReCreate) : 
            base(AStorageName, AReCreate) {
        // Loading the existing file first means that, without recreate, new values merge with what
        // is already stored.
        FIniFile = new TMemIniFile(AStorageName);
        // FReCreate comes from the base class; when it is set, the loaded contents are dropped so
        // only values written by this writer reach the file.
        if (FReCreate) {
            FIniFile.Clear();
        }
        FIniFile.CaseSensitive = false;
    }
    public virtual void Dispose() {
        if (!Disposed_) {
            // Flushes the in-memory contents to disk; this must come before Free, and the
            // Disposed_ flag turns a second Dispose into a no-op.
            FIniFile.UpdateFile();
            
            FIniFile.Free();
            Disposed_ = true;
        }
    }
    public override void BeginWriteObject([System.Runtime.InteropServices.In] string AObjectName, [System.Runtime.InteropServices.In] string AClassName) {
        // Makes the object's section present by writing an entry with an empty name and value; the
        // section name, e.g. "Grid1: TcxGrid" for object Grid1 of class TcxGrid, is built the same
        // way in WriteProperty so properties land in it.
        FIniFile.WriteString(AObjectName + ": " + AClassName, "", "");
    }
    public override void WriteProperty([System.Runtime.InteropServices.In] string AObjectName, [System.Runtime.InteropServices.In] string AClassName, [System.Runtime.InteropServices.In] string AName, [Borland.Vcl.Variant] object AValue) {
        string ASection;
        int vt;
        ASection = AObjectName + ": " + AClassName;
        vt = Borland.Vcl.Units.Variants.VarType(AValue);
        
        // Empty and null values write nothing. Integer codes are narrowed with Convert.ToInt32,
        // which throws OverflowException outside the Int32 range. Currency (code 6) is stored as a
        // float here, and code 11, which the registry writer stores as a bool, has no branch, so
        // it falls to default and is skipped like any other unlisted code.
        switch (vt) {
            case 0: // Empty'ized Variant.
            case 1: // Null Variant.
                break;
            case 2:
            case 3:
            case 16: // Shortint
            case 17: // Byte
            case 18: // Word
            case 19: // Longword
            case 20:
            case 21:
                
                FIniFile.WriteInteger(ASection, AName, System.Convert.ToInt32(AValue));
                break;
            case 4:
            case 5: // double
            case 6: // Currency
                
                FIniFile.WriteFloat(ASection, AName, System.Convert.ToDouble(AValue));
                break;
            case 7: // TDateTime
            case 23:
                
                FIniFile.WriteDateTime(ASection, AName, System.Convert.ToDateTime(AValue));
                break;
            case 8:
            case 22:
                
                FIniFile.WriteString(ASection, AName, cxStorage.Units.cxStorage.CorrectStringValue(System.Convert.ToString(AValue)));
                break;
            default: break;
        }
    }
    static TcxIniFileWriter() {
        // Forces the cxStorage unit's class constructor to run before this class is first used,
        // since its helpers are called from here.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStorage.Units.cxStorage).TypeHandle);
    }
}


[Borland.Delphi.TUnitNameAttribute("cxStorage")]
public class TcxRegistryWriter : TcxCustomWriter, System.IDisposable {
    public class RegistryWriterFactory : TcxCustomWriter.CustomWriterFactory {
        public static new RegistryWriterFactory WriteTo = new RegistryWriterFactory();
        public RegistryWriterFactory() : base() {
            this.FInstanceTypeHandle = typeof(TcxRegistryWriter).TypeHandle;
        }
        public override object CreateInstance([System.Runtime.InteropServices.In] string AStorageName, bool AReCreate) {
            return new TcxRegistryWriter(AStorageName, AReCreate);
        }
    }
    internal TRegistry FRegistry;
    internal bool FRootKeyCreated;
    internal bool FRootKeyOpened;
    protected internal bool Disposed_;
    /// <summary>
    /// Makes sure the key at GenRegistryPath(FStorageName) exists and is open before any object is
    /// written, throwing EcxStorage with the storage name in the message if it cannot be created;
    /// the two flags keep later calls from repeating the work.
    /// </summary>
    internal void CreateRootKey() {
        if (!FRootKeyCreated) {
            if (!FRegistry.CreateKey(cxStorage.Units.cxStorage.GenRegistryPath(FStorageName))) {
                throw EcxStorage.CreateFmt(EcxStorage.StorageErrorSelf.Instance, 
                    cxClasses.Units.cxClasses.cxGetResourceStringNet(cxLibraryStrs.Units.cxLibraryStrs.scxCantCreateRegistryKey), 
                    new object[] { FStorageName });
            }
            FRootKeyCreated = true;
        }
        if (!FRootKeyOpened) {
            FRegistry.OpenKey(cxStorage.Units.cxStorage.GenRegistryPath(FStorageName), false);
            FRootKeyOpened = true;
        }
    }
    public TcxRegistryWriter([System.Runtime.InteropServices.In] string AStorageName, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AReCreate) : 
            base(AStorageName, AReCreate) {
        FRegistry = new TRegistry();
        if (FReCreate) {
            // With recreate, the stored key tree is deleted up front; an empty storage name skips
            // the delete.
            if (!string.IsNullOrEmpty(AStorageName)) {
                FRegistry.DeleteKey(cxStorage.Units.cxStorage.GenRegistryPath(AStorageName));
            }
            FRootKeyCreated = false;
        }
        // Whatever happened above, the created flag ends up matching whether the key exists now,
        // e.g. false right after a delete, so CreateRootKey calls CreateKey only when needed; the
        // key is opened lazily by the first BeginWriteObject.
        FRootKeyCreated = FRegistry.KeyExists(cxStorage.Units.cxStorage.GenRegistryPath(AStorageName));
        FRootKeyOpened = false;
    }
    public virtual void Dispose() {
        if (!Disposed_) {
            
            FRegistry.Free();
            Disposed_ = true;
        }
    }
    public override void BeginWriteObject([System.Runtime.InteropServices.In] string AObjectName, [System.Runtime.InteropServices.In] string AClassName) {
        TStringList AParents;
        string APath = null;
        CreateRootKey();
        AParents = new TStringList();
        try {
            
            cxStorage.Units.cxStorage.ExtractObjectFullName(AObjectName, AParents, ref APath);
            // The object's key is created and opened, so WriteProperty calls up to EndWriteObject
            // write into it; only APath from ExtractObjectFullName is used here.
            FRegistry.CreateKey(APath);
            FRegistry.OpenKey(APath, false);
            {
                string savedPath;
                // The path is saved so that, after the class name goes into the [ClassName] subkey
                // and that key is closed, the object's key becomes current again; otherwise the
                // following properties would land in the subkey.
                savedPath = FRegistry.CurrentPath;
                FRegistry.CreateKey("[ClassName]");
                FRegistry.OpenKey("[ClassName]", false);
                FRegistry.WriteString("ClassName", AClassName);
                FRegistry.CloseKey();
                FRegistry.OpenKey(savedPath, false);
            }
        }
        finally {
            AParents.Free();
        }
    }
    /// <summary>
    /// Closes the object's key and makes the key of its parent chain current again: for root path R
    /// and parents Form1, Panel1 it opens "R\Form1\Panel1", and with no parents it reopens R
    /// itself.
    /// </summary>
    public override void EndWriteObject([System.Runtime.InteropServices.In] string AObjectName, [System.Runtime.InteropServices.In] string AClassName) {
        TStringList AParents;
        string APath = null;
        int I;
        string parentPath;
        int lastIndex;
        int step;
        FRegistry.CloseKey();
        AParents = new TStringList();
        try {
            
            cxStorage.Units.cxStorage.ExtractObjectFullName(AObjectName, AParents, ref APath);
            parentPath = cxStorage.Units.cxStorage.GenRegistryPath(FStorageName);
            step = 1;
            for (I = 0, lastIndex = AParents.Count - 1; I <= lastIndex; I += step) {
                parentPath = parentPath + "\\" + AParents[I];
            }
            FRegistry.OpenKey(parentPath, false);
        }
        finally {
            AParents.Free();
        }
    }
    /// <summary>
    /// Writes into whichever key is current, so it has to run between BeginWriteObject and
    /// EndWriteObject; AObjectName and AClassName are not used.
    /// </summary>
    public override void WriteProperty([System.Runtime.InteropServices.In] string AObjectName, [System.Runtime.InteropServices.In] string AClassName, [System.Runtime.InteropServices.In] string AName, [Borland.Vcl.Variant] object AValue) {
        int vt;
        vt = Borland.Vcl.Units.Variants.VarType(AValue);
        // Same dispatch as the INI writer, except that currency is written through WriteCurrency
        // after conversion to decimal, and code 11 is stored with WriteBool.
        switch (vt) {
            case 0: // Empty'ized Variant.
            case 1: // Null Variant.
                break;
            case 2:
            case 3:
            case 16: // Shortint
            case 17: // Byte
            case 18: // Word
            case 19: // Longword
            case 20:
            case 21:
                
                FRegistry.WriteInteger(AName, System.Convert.ToInt32(AValue));
                break;
            case 4:
            case 5: // double

                FRegistry.WriteFloat(AName, System.Convert.ToDouble(AValue));
                break;
            case 6: // Currency
                
                FRegistry.WriteCurrency(AName, (Borland.Delphi.Currency) System.Convert.ToDecimal(AValue));
                break;
            case 7: // TDateTime
            case 23:
                
                FRegistry.WriteDateTime(AName, System.Convert.ToDateTime(AValue));
                break;
            case 8:
            case 22:
                
                FRegistry.WriteString(AName, cxStorage.Units.cxStorage.CorrectStringValue(System.Convert.ToString(AValue)));
                break;
            case 11:
                
                FRegistry.WriteBool(AName, System.Convert.ToBoolean(AValue));
                break;
            default: break;
        }
    }
    static TcxRegistryWriter() {
        // Runs the cxStorage unit's class constructor before this class is first used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStorage.Units.cxStorage).TypeHandle);
    }
}

}
