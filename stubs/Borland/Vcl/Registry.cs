// Stand-in for Borland VCL for .NET's Registry unit: TRegistry over an in-process tree of keys
// (HKEY_CURRENT_USER), persisted as JSON to the file named by LIBRARY_REGISTRY_FILE (default
// ~/.library-registry.json). Key and value names compare without case.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>
    /// Keeps registry keys and values as a tree of TRegKey and TRegValue objects, read from the
    /// JSON file once when a TRegistry is made and written back by Dispose; every key path is
    /// resolved by Resolve and walked by Find, and values go to the open key, or to the root when
    /// none is open.
    /// </summary>
    public enum TRegDataType { rdUnknown, rdString, rdExpandString, rdInteger, rdBinary }

    public class ERegistryException : Exception
    {
        public ERegistryException(string Msg) : base(Msg) { }
    }

    internal sealed class TRegValue
    {
        public string Name = "";
        public TRegDataType Type;
        public string Text;
        public int Number;
        public byte[] Bytes;
    }

    internal sealed class TRegKey
    {
        public string Name = "";
        public List<TRegValue> Values = new();
        public List<TRegKey> Keys = new();
    }

    public partial class TRegistry : IDisposable
    {
        private static readonly JsonSerializerOptions FOptions = new() { IncludeFields = true };
        private readonly string FFileName;
        private readonly TRegKey FRoot;
        private TRegKey FCurrentKey;
        private bool FModified;

        /// <summary>The open key's path from the root, without a leading '\'; "" when none is open.</summary>
        public string CurrentPath { get; private set; } = "";

        public TRegistry()
        {
            string F = Environment.GetEnvironmentVariable("LIBRARY_REGISTRY_FILE");
            FFileName = !string.IsNullOrEmpty(F) ? F : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".library-registry.json");
            // The tree is read only here, so changes other TRegistry objects save after this point
            // are not seen, unlike the live Windows registry, which every TRegistry shares.
            FRoot = File.Exists(FFileName) ? JsonSerializer.Deserialize<TRegKey>(File.ReadAllText(FFileName), FOptions) : new TRegKey();
        }

        /// <summary>Writes the tree back when it changed.</summary>
        public void Dispose()
        {
            // Writes reach the file only here and only after a change, while VCL's TRegistry
            // writes each value to the registry at once; a TRegistry that is never disposed loses
            // its changes.
            if (!FModified) return;
            string Dir = Path.GetDirectoryName(Path.GetFullPath(FFileName));
            Directory.CreateDirectory(Dir);
            File.WriteAllText(FFileName, JsonSerializer.Serialize(FRoot, FOptions));
            FModified = false;
        }

        private static bool Same(string A, string B) { return string.Equals(A, B, StringComparison.OrdinalIgnoreCase); }

        /// <summary>A path starting with '\' is absolute; any other is taken from the open key, or from the root.</summary>
        private List<string> Resolve(string Key)
        {
            List<string> L = new();
            Key ??= "";
            if (!Key.StartsWith("\\") && FCurrentKey != null) L.AddRange(CurrentPath.Split('\\', StringSplitOptions.RemoveEmptyEntries));
            L.AddRange(Key.Split('\\', StringSplitOptions.RemoveEmptyEntries));
            return L;
        }

        private TRegKey Find(List<string> Names, bool Create)
        {
            TRegKey K = FRoot;
            foreach (string N in Names)
            {
                TRegKey C = K.Keys.Find(X => Same(X.Name, N));
                if (C == null)
                {
                    if (!Create) return null;
                    K.Keys.Add(C = new TRegKey { Name = N });
                    FModified = true;
                }
                K = C;
            }
            return K;
        }

        public bool CreateKey(string Key)
        {
            Find(Resolve(Key), true);
            return true;
        }

        public bool OpenKey(string Key, bool CanCreate)
        {
            List<string> Names = Resolve(Key);
            TRegKey K = Find(Names, CanCreate);
            if (K == null) return false;
            FCurrentKey = K;
            CurrentPath = string.Join("\\", Names);
            return true;
        }

        public void CloseKey()
        {
            FCurrentKey = null;
            CurrentPath = "";
        }

        /// <summary>Deletes a key with all its subkeys and values.</summary>
        public bool DeleteKey(string Key)
        {
            List<string> Names = Resolve(Key);
            if (Names.Count == 0) return false;
            TRegKey Parent = Find(Names.GetRange(0, Names.Count - 1), false);
            int I = Parent == null ? -1 : Parent.Keys.FindIndex(X => Same(X.Name, Names[Names.Count - 1]));
            if (I < 0) return false;
            Parent.Keys.RemoveAt(I);
            FModified = true;
            return true;
        }

        public bool KeyExists(string Key) { return Find(Resolve(Key), false) != null; }

        public void GetKeyNames(TStrings Strings)
        {
            Strings.Clear();
            if (FCurrentKey != null) foreach (TRegKey K in FCurrentKey.Keys) Strings.Add(K.Name);
        }

        public void GetValueNames(TStrings Strings)
        {
            Strings.Clear();
            if (FCurrentKey != null) foreach (TRegValue V in FCurrentKey.Values) Strings.Add(V.Name);
        }

        private TRegValue FindValue(string Name) { return (FCurrentKey ?? FRoot).Values.Find(V => Same(V.Name, Name ?? "")); }

        private void PutValue(TRegValue Value)
        {
            List<TRegValue> L = (FCurrentKey ?? FRoot).Values;
            int I = L.FindIndex(V => Same(V.Name, Value.Name));
            if (I >= 0) L[I] = Value; else L.Add(Value);
            FModified = true;
        }

        private TRegValue ValueOf(string Name, TRegDataType Type)
        {
            TRegValue V = FindValue(Name);
            if (V == null || V.Type != Type) throw new ERegistryException("Borland.Vcl.Consts:SInvalidRegType");
            return V;
        }

        public void WriteString(string Name, string Value) { PutValue(new TRegValue { Name = Name ?? "", Type = TRegDataType.rdString, Text = Value ?? "" }); }
        public void WriteInteger(string Name, int Value) { PutValue(new TRegValue { Name = Name ?? "", Type = TRegDataType.rdInteger, Number = Value }); }
        public void WriteBool(string Name, bool Value) { WriteInteger(Name, Value ? 1 : 0); }
        private void WriteBinary(string Name, byte[] Value) { PutValue(new TRegValue { Name = Name ?? "", Type = TRegDataType.rdBinary, Bytes = Value }); }
        public void WriteFloat(string Name, double Value) { WriteBinary(Name, BitConverter.GetBytes(Value)); }
        public void WriteDateTime(string Name, DateTime Value) { WriteBinary(Name, BitConverter.GetBytes(Value.ToOADate())); }
        public void WriteCurrency(string Name, Currency Value) { WriteBinary(Name, BitConverter.GetBytes(Value.ToScaled())); }

        public TRegDataType GetDataType(string Name) { return FindValue(Name)?.Type ?? TRegDataType.rdUnknown; }
        public int ReadInteger(string Name) { return ValueOf(Name, TRegDataType.rdInteger).Number; }
        public double ReadFloat(string Name) { return BitConverter.ToDouble(ValueOf(Name, TRegDataType.rdBinary).Bytes, 0); }

        /// <summary>"" for a missing value.</summary>
        public string ReadString(string Name)
        {
            TRegValue V = FindValue(Name);
            if (V == null) return "";
            if (V.Type != TRegDataType.rdString && V.Type != TRegDataType.rdExpandString) throw new ERegistryException("Borland.Vcl.Consts:SInvalidRegType");
            return V.Text;
        }
    }
}
