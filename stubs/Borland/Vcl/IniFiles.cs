// Stand-in for Borland VCL for .NET's IniFiles unit: TMemIniFile, an INI file held in memory with
// its sections and keys in file order, written back by UpdateFile; TIniFile, which writes each value
// to the file at once. Values are kept whole, whatever their length.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Borland.Vcl
{
    public partial class TMemIniFile
    {
        private sealed class TSection
        {
            public string Name;
            public readonly List<KeyValuePair<string, string>> Keys = new();
        }

        private readonly string FFileName;
        private readonly List<TSection> FSections = new();

        /// <summary>Section and key names compare without case unless set.</summary>
        public bool CaseSensitive { get; set; }

        /// <summary>Loads the file when it exists: "[Section]" lines and "key=value" lines, values kept as written.</summary>
        public TMemIniFile(string FileName)
        {
            FFileName = FileName;
            if (!File.Exists(FileName)) return;
            TSection Section = null;
            foreach (string Line in File.ReadAllLines(FileName, Encoding.UTF8))
            {
                string T = Line.Trim();
                if (T.StartsWith("[") && T.EndsWith("]"))
                    FSections.Add(Section = new TSection { Name = T.Substring(1, T.Length - 2).Trim() });
                else if (Section != null && T.Length > 0 && !T.StartsWith(";") && Line.IndexOf('=') >= 0)
                {
                    int I = Line.IndexOf('=');
                    Section.Keys.Add(new KeyValuePair<string, string>(Line.Substring(0, I).Trim(), Line.Substring(I + 1)));
                }
            }
        }

        private bool Same(string A, string B)
        {
            return string.Equals(A, B, CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        private TSection Find(string Section)
        {
            return FSections.Find(S => Same(S.Name, Section));
        }

        private int IndexOfKey(TSection S, string Ident)
        {
            return S == null ? -1 : S.Keys.FindIndex(K => Same(K.Key, Ident));
        }

        public void Clear() { FSections.Clear(); }

        public void WriteString(string Section, string Ident, string Value)
        {
            TSection S = Find(Section);
            if (S == null) FSections.Add(S = new TSection { Name = Section });
            KeyValuePair<string, string> P = new(Ident ?? "", Value ?? "");
            int I = IndexOfKey(S, Ident ?? "");
            if (I >= 0) S.Keys[I] = P; else S.Keys.Add(P);
        }

        public void WriteInteger(string Section, string Ident, int Value) { WriteString(Section, Ident, Value.ToString(CultureInfo.InvariantCulture)); }
        public void WriteFloat(string Section, string Ident, double Value) { WriteString(Section, Ident, Value.ToString("R", CultureInfo.InvariantCulture)); }

        /// <summary>In the current culture's format, which SysUtils.TryStrToDateTime reads.</summary>
        public void WriteDateTime(string Section, string Ident, DateTime Value) { WriteString(Section, Ident, Value.ToString(CultureInfo.CurrentCulture)); }

        public string ReadString(string Section, string Ident, string Default)
        {
            TSection S = Find(Section);
            int I = IndexOfKey(S, Ident);
            return I >= 0 ? S.Keys[I].Value : Default;
        }

        public bool ValueExists(string Section, string Ident)
        {
            return IndexOfKey(Find(Section), Ident) >= 0;
        }

        public void ReadSections(TStrings Strings)
        {
            Strings.Clear();
            foreach (TSection S in FSections) Strings.Add(S.Name);
        }

        public void ReadSection(string Section, TStrings Strings)
        {
            Strings.Clear();
            TSection S = Find(Section);
            if (S != null) foreach (KeyValuePair<string, string> K in S.Keys) Strings.Add(K.Key);
        }

        /// <summary>Writes the sections in order, each followed by a blank line.</summary>
        public void UpdateFile()
        {
            StringBuilder B = new();
            foreach (TSection S in FSections)
            {
                B.Append('[').Append(S.Name).Append(']').Append('\n');
                foreach (KeyValuePair<string, string> K in S.Keys) B.Append(K.Key).Append('=').Append(K.Value).Append('\n');
                B.Append('\n');
            }
            File.WriteAllText(FFileName, B.ToString(), new UTF8Encoding(false));
        }
    }

    /// <summary>An INI file as the host's profile calls keep it: every write goes to the file at once.</summary>
    public partial class TIniFile : TMemIniFile
    {
        public TIniFile(string FileName) : base(FileName) { }

        public new void WriteString(string Section, string Ident, string Value)
        {
            base.WriteString(Section, Ident, Value);
            UpdateFile();
        }
    }
}
