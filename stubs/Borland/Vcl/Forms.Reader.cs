// Stand-in for the VCL's reading of form files (Classes' text form streaming and TCustomForm's
// layout resource): a reader of Delphi's text form syntax that creates the components by class
// name, sets their properties by name, binds events to the root's methods by name and sets the
// root's fields named like the components.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl
{
    public partial class TCustomForm
    {
        /// <summary>Reads the layout embedded under the form's class name ("...TFormClass.dfm"), when there is one.</summary>
        partial void ReadLayout()
        {
            string Text = TTextFormReader.FindLayout(GetType());
            if (Text != null) TTextFormReader.ReadComponent(Text, this);
        }
    }

    /// <summary>The name of the property a defined-property reader procedure is asked for.</summary>
    public partial class TReader
    {
        internal string FPropName;

        /// <summary>Hands the value of the property being read to the reader procedure defined under its name.</summary>
        public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
        {
            if (FPropName != null && ReadData != null && string.Equals(Name, FPropName, StringComparison.OrdinalIgnoreCase))
            {
                ReadData(this);
                FPropName = null;
            }
        }
    }

    /// <summary>Reads a component tree written in the text form syntax into a root component.</summary>
    public sealed class TTextFormReader
    {
        private sealed class TObjectNode
        {
            public string Name = "", ClassName;
            public readonly List<KeyValuePair<string, object>> Props = new();
            public readonly List<TObjectNode> Children = new();
        }

        private sealed class TIdent { public string Name; }

        private readonly string FText;
        private int FPos;
        private char FToken;            // 'I' identifier, 'N' integer (with its sign), 'S' string, else the symbol; '\0' at the end
        private string FTokenText;
        private long FInt;

        private readonly Component FRoot;
        private readonly List<Component> FLoaded = new();

        private TTextFormReader(string Text, Component Root) { FText = Text ?? ""; FRoot = Root; }

        /// <summary>The text of the layout resource named after the class, from the class's assembly.</summary>
        public static string FindLayout(Type AClass)
        {
            Assembly A = AClass.Assembly;
            foreach (string N in A.GetManifestResourceNames())
            {
                if (!N.EndsWith("." + AClass.Name + ".dfm", StringComparison.OrdinalIgnoreCase)) continue;
                using Stream S = A.GetManifestResourceStream(N);
                using StreamReader R = new StreamReader(S);
                return R.ReadToEnd();
            }
            return null;
        }

        /// <summary>Reads the text's root object into Root: its properties, its components (owned by Root) and their links; then calls Loaded.</summary>
        public static Component ReadComponent(string Text, Component Root)
        {
            TTextFormReader R = new TTextFormReader(Text, Root);
            R.NextToken();
            TObjectNode Node = R.ParseObject();
            if (R.FToken != '\0') throw R.Error();
            R.ReadRoot(Node);
            return Root;
        }

        // ---- the text ----

        private EReadError Error() { return new EReadError(string.Format("Borland.Vcl.Consts:SParseError", FPos)); }

        private void NextToken()
        {
            while (FPos < FText.Length && char.IsWhiteSpace(FText[FPos])) FPos++;
            if (FPos >= FText.Length) { FToken = '\0'; return; }
            char C = FText[FPos];
            int Start = FPos;
            if (char.IsAsciiLetter(C) || C == '_')
            {
                while (FPos < FText.Length && (char.IsAsciiLetterOrDigit(FText[FPos]) || FText[FPos] == '_')) FPos++;
                FToken = 'I'; FTokenText = FText.Substring(Start, FPos - Start);
            }
            else if (C == '\'')
            {
                StringBuilder B = new StringBuilder();
                for (FPos++; ; FPos++)
                {
                    if (FPos >= FText.Length) throw Error();
                    if (FText[FPos] != '\'') { B.Append(FText[FPos]); continue; }
                    if (FPos + 1 < FText.Length && FText[FPos + 1] == '\'') { B.Append('\''); FPos++; continue; }
                    FPos++;
                    break;
                }
                FToken = 'S'; FTokenText = B.ToString();
            }
            else if (C == '$')
            {
                FPos++;
                while (FPos < FText.Length && char.IsAsciiHexDigit(FText[FPos])) FPos++;
                FToken = 'N'; FInt = long.Parse(FText.Substring(Start + 1, FPos - Start - 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            else if (char.IsAsciiDigit(C) || C == '-' && FPos + 1 < FText.Length && char.IsAsciiDigit(FText[FPos + 1]))
            {
                FPos++;
                while (FPos < FText.Length && char.IsAsciiDigit(FText[FPos])) FPos++;
                FToken = 'N'; FInt = long.Parse(FText.Substring(Start, FPos - Start), CultureInfo.InvariantCulture);
            }
            else { FToken = C; FPos++; }
        }

        private string Identifier()
        {
            if (FToken != 'I') throw Error();
            string S = FTokenText;
            NextToken();
            return S;
        }

        private void Expect(char Symbol)
        {
            if (FToken != Symbol) throw Error();
            NextToken();
        }

        private bool IsKeyword(string Word) { return FToken == 'I' && string.Equals(FTokenText, Word, StringComparison.OrdinalIgnoreCase); }

        /// <summary>object Name: TClass  (properties and objects)  end</summary>
        private TObjectNode ParseObject()
        {
            // Only the object keyword starts an object in this stub. Delphi's text form syntax
            // also starts objects with inherited and inline, and those raise a parse error here.
            if (!IsKeyword("object")) throw Error();
            NextToken();
            TObjectNode Node = new TObjectNode();
            Node.Name = Identifier();
            Expect(':');
            Node.ClassName = Identifier();
            while (!IsKeyword("end"))
            {
                if (IsKeyword("object")) { Node.Children.Add(ParseObject()); continue; }
                string Path = Identifier();
                while (FToken == '.') { NextToken(); Path += "." + Identifier(); }
                Expect('=');
                Node.Props.Add(new KeyValuePair<string, object>(Path, ParseValue()));
            }
            NextToken();
            return Node;
        }

        private object ParseValue()
        {
            object V;
            // This stub reads only integers, quoted strings, identifiers and sets as values.
            // Delphi's text form syntax also has floats, #-coded characters, strings joined with
            // +, {binary} data, (lists) and <collections>, and those raise a parse error here.
            switch (FToken)
            {
                case 'N': V = FInt; NextToken(); return V;
                case 'S': V = FTokenText; NextToken(); return V;
                case 'I': return new TIdent { Name = Identifier() };
                case '[':
                    // a set: its members' names
                    List<string> Names = new();
                    for (NextToken(); FToken != ']'; )
                    {
                        Names.Add(Identifier());
                        if (FToken == ',') NextToken(); else if (FToken != ']') throw Error();
                    }
                    NextToken();
                    return Names.ToArray();
                default: throw Error();
            }
        }

        // ---- the components ----

        private void ReadRoot(TObjectNode Node)
        {
            SetLoading(FRoot);
            TComponentHelper.set_Name(FRoot, Node.Name);
            ReadData(FRoot, Node);
            foreach (Component C in FLoaded)
            {
                TComponentHelper.StateOf(C).ComponentState &= ~TComponentState.csReading;
                if (C is IComponentLifecycle L) L.Loaded(); else TComponentHelper.Loaded(C);
            }
        }

        private void SetLoading(Component C)
        {
            TComponentHelper.StateOf(C).ComponentState |= TComponentState.csLoading | TComponentState.csReading;
            FLoaded.Add(C);
        }

        /// <summary>The properties of Instance, then its child objects: owned by its child owner (else the root), with Instance's child parent as parent.</summary>
        private void ReadData(Component Instance, TObjectNode Node)
        {
            foreach (var P in Node.Props) ReadProperty(Instance, P.Key, P.Value);
            IComponentLifecycle L = Instance as IComponentLifecycle;
            Component Owner = (L != null ? L.GetChildOwner() : TComponentHelper.GetChildOwner(Instance)) ?? FRoot;
            Component Parent = L != null ? L.GetChildParent() : TComponentHelper.GetChildParent(Instance);
            foreach (TObjectNode Child in Node.Children) ReadChild(Child, Owner, Parent);
        }

        private void ReadChild(TObjectNode Node, Component Owner, Component Parent)
        {
            Type T = FindClass(Node.ClassName);
            Component C = (Component)Activator.CreateInstance(T, new object[] { Owner });
            if (TComponentHelper.get_Owner(C) != Owner && Owner != null) TComponentHelper.InsertComponent(Owner, C);
            SetLoading(C);
            TComponentHelper.set_Name(C, Node.Name);
            FieldInfo F = FRoot.GetType().GetField(Node.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
            if (F != null && F.FieldType.IsInstanceOfType(C)) F.SetValue(FRoot, C);
            if (C is TControl Control && Parent is TWinControl WinParent) Control.Parent = WinParent;
            if (C is IComponentLifecycle L)
            {
                TReader Reader = new TReader(null, 0) { Parent = Parent };
                L.ReadState(Reader);
            }
            ReadData(C, Node);
            // As VCL's TControl.ReadState: a control read into a parent takes the parent's colour and font.
            if (C is TControl Read && Read.Parent != null)
            {
                Read.Perform(Units.Messages.CM_PARENTCOLORCHANGED, IntPtr.Zero, IntPtr.Zero);
                Read.Perform(Units.Messages.CM_PARENTFONTCHANGED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>A class registered under the name, else the class of one of the root's fields.</summary>
        private Type FindClass(string Name)
        {
            ClassReference R = Units.Classes.GetClass(Name);
            if (R != null) return R.InstanceType();
            foreach (FieldInfo F in FRoot.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (string.Equals(F.FieldType.Name, Name, StringComparison.OrdinalIgnoreCase) && typeof(Component).IsAssignableFrom(F.FieldType)) return F.FieldType;
            throw new EReadError(string.Format("Borland.Vcl.Consts:SClassNotFound", Name));
        }

        private Component FindComponent(string Name)
        {
            if (string.Equals(Name, TComponentHelper.GetName(FRoot), StringComparison.OrdinalIgnoreCase)) return FRoot;
            return TComponentHelper.FindComponent(FRoot, Name);
        }

        /// <summary>Sets a property by its (dotted) name; a name no settable property has goes to the object's defined properties.</summary>
        private void ReadProperty(object Instance, string Path, object Value)
        {
            string[] Names = Path.Split('.');
            for (int I = 0; I < Names.Length - 1; I++)
            {
                MemberInfo M = Units.TypInfo.GetPropInfo(Instance.GetType(), Names[I]);
                Instance = M == null ? null : ((PropertyInfo)M).GetValue(Instance);
                if (Instance == null) throw new EReadError(string.Format("Borland.Vcl.Consts:SUnknownProperty", Path));
            }
            string Name = Names[Names.Length - 1];
            PropertyInfo P = Units.TypInfo.GetPropInfo(Instance.GetType(), Name) as PropertyInfo;
            // A property that cannot be set here (read-only, not a reference) is stored as a defined property.
            if (P == null || (P.SetMethod == null || !P.SetMethod.IsPublic) && Units.TypInfo.KindOf(P.PropertyType) != TTypeKind.tkClass)
            {
                ReadDefinedProperty(Instance, Name, Value, Path);
                return;
            }
            try { SetValue(Instance, P, Value); }
            catch (Exception E) when (E is FormatException || E is InvalidCastException || E is OverflowException || E is ArgumentException || E is EPropertyConvertError)
            {
                throw new EReadError(string.Format("Borland.Vcl.Consts:SInvalidPropertyValue", Path));
            }
        }

        private void SetValue(object Instance, PropertyInfo P, object Value)
        {
            string Ident = (Value as TIdent)?.Name;
            switch (Units.TypInfo.KindOf(P.PropertyType))
            {
                case TTypeKind.tkMethod:
                    // This stub binds a handler to the root's method with the exact-case name. VCL
                    // finds a handler method by its name without regard to case.
                    P.SetValue(Instance, Delegate.CreateDelegate(P.PropertyType, FRoot, Ident, false, true));
                    break;
                case TTypeKind.tkClass:
                    if (Ident == null) throw new InvalidCastException();
                    // This stub looks the name up as soon as the property is read, so a component
                    // read later in the text is not yet there. VCL records a fixup and resolves
                    // component references after the whole form is read, which also lets a
                    // reference name a component of another form.
                    Units.TypInfo.SetObjectProp(Instance, P, FindComponent(Ident), true);
                    break;
                case TTypeKind.tkEnumeration:
                    if (Ident != null) Units.TypInfo.SetEnumProp(Instance, P, Ident);
                    else Units.TypInfo.SetOrdProp(Instance, P, unchecked((int)(long)Value));
                    break;
                case TTypeKind.tkInteger: Units.TypInfo.SetOrdProp(Instance, P, unchecked((int)(long)Value)); break;
                case TTypeKind.tkSet: Units.TypInfo.SetSetProp(Instance, P, string.Join(",", (string[])Value)); break;
                case TTypeKind.tkString:
                case TTypeKind.tkLString:
                case TTypeKind.tkWString: Units.TypInfo.SetWideStrProp(Instance, P, (string)Value); break;
                default: throw new InvalidCastException();
            }
        }

        /// <summary>Offers the value to the object's DefineProperties, through a reader over the value in the filer format.</summary>
        private void ReadDefinedProperty(object Instance, string Name, object Value, string Path)
        {
            TMemoryStream Stream = new TMemoryStream();
            TWriter Writer = new TWriter(Stream, 1024);
            string Ident = (Value as TIdent)?.Name;
            // Only True/False identifiers and integers reach defined properties in this stub, each
            // rewritten in the filer format for the reader procedure. VCL hands the reader
            // procedure any kind of value from the stream, such as strings or binary data.
            if (Ident != null && bool.TryParse(Ident, out bool B)) Writer.WriteBoolean(B);
            else if (Value is long N) Writer.WriteInteger(unchecked((int)N));
            else throw new EReadError(string.Format("Borland.Vcl.Consts:SUnknownProperty", Path));
            Writer.Dispose();
            Stream.Position = 0;
            TReader Reader = new TReader(Stream, 1024) { FPropName = Name };
            if (Instance is IPersistent Persistent) Persistent.DefineProperties(Reader);
            else if (Instance is Component C) TComponentHelper.DefineProperties(C, Reader);
            if (Reader.FPropName != null) throw new EReadError(string.Format("Borland.Vcl.Consts:SUnknownProperty", Path));
        }
    }
}
