/*
 * Collects shared helpers used across the component library: splitting hints, copying lists,
 * comparing streams, integer and hex arithmetic, naming and renaming components, and reading and
 * writing raw memory bytes. Two pieces of static state live here. One is a reference-counted
 * object link controller that cxAddObjectLink creates on first use and cxRemoveObjectLink frees
 * when the count returns to zero. The other is a pair of parallel string lists that map original
 * resource strings to their replacements. The static constructor initializes the units this code
 * relies on, hooks Finalization so the resource lists are freed at shutdown, and registers class
 * groups. Name generation flows from CreateUniqueName through BuildComponentName and
 * StripInvalidNameChars, with IsNameAvailable checking each candidate against the owner form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace cxClasses.Units {
    public sealed class cxClasses {
        /// <summary>
        /// Shared by every link call; it is created on the first cxAddObjectLink and freed when
        /// FObjectLinkControllerRefCount drops back to zero.
        /// </summary>
        internal static TcxObjectLinkController FObjectLinkController = null;
        internal static int FObjectLinkControllerRefCount = 0;
        /// <summary>
        /// Parallel to FResStrings: the entry at index i here is the original text whose
        /// replacement sits at index i there, so the two lists are always added to together.
        /// </summary>
        internal static Borland.Vcl.TStringList FResOriginalStrings = null;
        internal static Borland.Vcl.TStringList FResStrings = null;
        /// <summary>
        /// The listed units' class constructors run first so their initialization comes ahead of
        /// this one. Finalization is hooked so the resource lists are freed at shutdown.
        /// </summary>
        static cxClasses() {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ShellAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            Borland.Delphi.Units.System.add_Finalize(new Borland.Delphi._FinalizeHandler(Finalization));
            RegisterClassGroups();
        }
        /// <summary>
        /// AnsiPos and Copy are 1-based: for "Save|Saves the file" P is 5 and the result is "Save".
        /// Without a bar the whole hint is returned.
        /// </summary>
        internal static string GetShortHint(string Hint) {
            int P = Borland.Vcl.Units.SysUtils.AnsiPos("|", Hint);
            string G;
            if (P == 0) {
                G = Hint;
            }
            else {
                G = Borland.Delphi.Units.System.Copy(Hint, 1, P - 1);
            }
            return G;
        }
    
        /// <summary>
        /// Takes the text after the first bar: for "Save|Saves the file" it copies from position 6
        /// to the end, giving "Saves the file". Without a bar the whole hint is returned.
        /// </summary>
        internal static string GetLongHint(string Hint) {
            int P = Borland.Vcl.Units.SysUtils.AnsiPos("|", Hint);
            string G;
            if (P == 0) {
                G = Hint;
            }
            else {
                G = Borland.Delphi.Units.System.Copy(Hint, P + 1, int.MaxValue);
            }
            return G;
        }
    
        /// <summary>
        /// Sort comparer for a registered-classes list; the ordering comes from the owner's
        /// CompareItems, and the cast throws InvalidCastException for any other list type.
        /// </summary>
        internal static int SortClasses(Borland.Vcl.TStringList List, int Index1, int Index2) {
            int Result = ((TcxRegisteredClassesStringList)List).Owner.CompareItems(Index1, Index2);
            return Result;
        }
    
        /// <summary>
        /// Every add bumps the count, but only the first one creates the controller.
        /// </summary>
        internal static void AddObjectLinkControllerRefCount() {
            FObjectLinkControllerRefCount = FObjectLinkControllerRefCount + 1;
            if (FObjectLinkController == null) {
                FObjectLinkController = new TcxObjectLinkController();
            }
        }
    
        internal static void ReleaseObjectLinkControllerRefCount() {
            FObjectLinkControllerRefCount = FObjectLinkControllerRefCount - 1;
            // FreeAndNil works on an object reference, so the field is copied out and the nulled
            // result copied back. That leaves FObjectLinkController null for the next add to
            // recreate.
            if (FObjectLinkControllerRefCount == 0 && FObjectLinkController != null) {
                object Controller = FObjectLinkController;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Controller);
                FObjectLinkController = (Controller as TcxObjectLinkController);
            }
        }
    
        public static TcxObjectLink cxAddObjectLink(object AObject) {
            AddObjectLinkControllerRefCount();
            TcxObjectLink Result = FObjectLinkController.AddLink(AObject);
            return Result;
        }
    
        /// <summary>
        /// Must follow a matching cxAddObjectLink: RemoveLink is called before the release, so the
        /// controller must still exist, and each removal lowers the shared count by one.
        /// </summary>
        public static void cxRemoveObjectLink(TcxObjectLink ALink) {
            FObjectLinkController.RemoveLink(ALink);
            ReleaseObjectLinkControllerRefCount();
        }
    
        /// <summary>
        /// Leaves the reference count unchanged and does nothing if no link has been added yet.
        /// </summary>
        public static void cxClearObjectLinks(object AObject) {
            if (FObjectLinkController != null) {
                FObjectLinkController.ClearLinks(AObject);
            }
        }
    
        public static void CopyList(Borland.Vcl.TList ASource, Borland.Vcl.TList ADestination) {
            // Setting Count first resizes the destination to match, so every index written below
            // exists and any surplus entries are dropped.
            ADestination.Count = ASource.Count;
            int LastIndex = ADestination.Count - 1;
            for (int I = 0; I <= LastIndex; I++) {
                ADestination.set_Items(I, ASource.get_Items(I));
            }
        }
    
        public static void FillStringsWithEnumTypeValues(Borland.Vcl.TStrings AStrings, System.Type ATypeInfo, TcxGetCaptionForIntegerItemFunc AGetTypeItemCaption) {
            Borland.Vcl.TTypeData TypeData = Borland.Vcl.Units.TypInfo.GetTypeData(ATypeInfo);
            // Updates are bracketed so EndUpdate still runs if the caption callback throws.
            AStrings.BeginUpdate();
            try {
                int FirstValue = (int)TypeData.MinValue();
                int LastValue = (int)TypeData.MaxValue();
                // Walks every ordinal from MinValue to MaxValue inclusive. An empty caption skips
                // that value, and each kept caption carries its integer as the item's object.
                for (int I = FirstValue; I <= LastValue; I++) {
                    string S = AGetTypeItemCaption(I);
                    if (Borland.Delphi.Units.System.CompStr(S, "") != 0) {
                        AStrings.AddObject(S, I);
                    }
                }
            }
            finally {
                AStrings.EndUpdate();
            }
        }
    
        public static System.MarshalByRefObject GetPersistentOwner(System.MarshalByRefObject APersistent) {
            System.MarshalByRefObject Result;
            // Components get their owner through the component helper; every other persistent goes
            // through the persistent helper.
            if (APersistent is System.ComponentModel.Component) {
                Result = TComponentHelper2._GetComponentOwner(APersistent as System.ComponentModel.Component);
            }
            else {
                Result = TPersistentHelper2._GetPersistentOwner(APersistent);
            }
            return Result;
        }
    
        /// <summary>
        /// Matches by property type, not by the value held: the first property whose type equals
        /// the subobject's class wins. An empty string is returned when none matches or the object
        /// has no properties.
        /// </summary>
        public static string GetSubobjectName(System.MarshalByRefObject AObject, System.MarshalByRefObject ASubobject) {
            string Result = "";
            System.Reflection.MemberInfo[] PropList = Borland.Vcl.Units.TypInfo.GetPropList(AObject);
            int PropCount = PropList == null ? 0 : PropList.Length;
            try {
                int LastIndex = PropCount - 1;
                for (int I = 0; I <= LastIndex; I++) {
                    if (Object.Equals(Borland.Vcl.TPropInfoHelper.PropType(PropList[I]), Borland.Delphi.TObjectHelper.ClassInfo(Borland.Delphi.Units.System.TObject(ASubobject)))) {
                        Result = PropList[I].Name;
                        break;
                    }
                }
            }
            finally {
            }
            return Result;
        }
    
        /// <summary>
        /// Returns the current candidate and then advances the counter, so repeated calls starting
        /// at 1 yield Name1, Name2 and so on.
        /// </summary>
        internal static string GetNextNumberedName(ref NamedIndex ANameIndex) {
            string Result = ANameIndex.AName + Borland.Vcl.Units.SysUtils.IntToStr(ANameIndex.Index);
            ANameIndex.Index = ANameIndex.Index + 1;
            return Result;
        }
    
        /// <summary>
        /// Without an owner the name comes back unchanged. With an owner, numbering starts at 1,
        /// and AIsBaseName forces a numbered name even if the plain one is free. Example: with
        /// Button and Button1 taken and AIsBaseName false, the loop tries Button, then Button1, and
        /// returns Button2.
        /// </summary>
        public static string GetValidName(System.ComponentModel.Component AComponent, string AName, bool AIsBaseName = false) {
            NamedIndex NameIndex = default(NamedIndex);
            NameIndex.AName = AName;
            System.ComponentModel.Component AOwner;
            string ValidName;
            ValidName = NameIndex.AName;
            AOwner = Borland.Vcl.TComponentHelper.get_Owner(AComponent);
            if (AOwner != null) {
              NameIndex.Index = 1;
              if (AIsBaseName) {
                ValidName = GetNextNumberedName(ref NameIndex);
              }
              while (Borland.Vcl.TComponentHelper.FindComponent(AOwner, ValidName) != null) {
                ValidName = GetNextNumberedName(ref NameIndex);
              }
            }
            return ValidName;
        }
    
        /// <summary>
        /// Digits map to 0 to 9, and anything above '9' is upper-cased and measured from 'A', so
        /// 'f' gives 10 + 5 = 15.
        /// </summary>
        internal static byte HexDigitValue(char C) {
            byte Result;
            if (C <= '9') {
                Result = (byte)(C - '0');
            }
            else {
                Result = (byte)(10 + Borland.Delphi.Units.System.UpCase(C) - 'A');
            }
            return Result;
        }
    
        /// <summary>
        /// Reads exactly the first two characters, high digit first: "1F" gives 16 * 1 + 15 = 31. A
        /// string shorter than two characters throws IndexOutOfRangeException.
        /// </summary>
        public static byte HexToByte(string AHex) {
            byte Result = (byte)(16 * HexDigitValue(AHex[0]) + HexDigitValue(AHex[1]));
            return Result;
        }
    
        public static void RenameComponents(System.ComponentModel.Component ACaller, System.ComponentModel.Component AOwner, string ANewName, string AOldName, int AComponentCount, TcxGetComponent AGetComponent) {
            // Components inherited from an ancestor are left alone.
            if ((Borland.Vcl.TComponentHelper.get_ComponentState(ACaller) & Borland.Vcl.TComponentState.csAncestor) != 0) {
                return;
            }
            int LastIndex = AComponentCount - 1;
            for (int I = 0; I <= LastIndex; I++) {
                System.ComponentModel.Component C = AGetComponent(ACaller, I);
                // Only components owned by AOwner are renamed, and only when the name is strictly
                // longer than the old name and starts with it, compared case-insensitively. A
                // component named exactly the old name is skipped.
                if ( Object.Equals(Borland.Vcl.TComponentHelper.get_Owner(C), AOwner) ) {
                    string S = Borland.Vcl.TComponentHelper.get_Name(C);
                    if ((S == null ? 0 : S.Length) > (AOldName == null ? 0 : AOldName.Length)) {
                        string SubName = Borland.Delphi.Units.System.Copy(S, 1, AOldName == null ? 0 : AOldName.Length);
                        if (Borland.Vcl.Units.SysUtils.CompareText(AOldName, SubName) == 0) {
                            // Replaces the prefix: with old "Grid1" and new "Grid2", "Grid1View"
                            // becomes "Grid2View".
                            Borland.Delphi.Units.System.Delete(ref S, 1, AOldName == null ? 0 : AOldName.Length);
                            Borland.Delphi.Units.System.Insert(ANewName, ref S, 1);
                            // A name clash raises EComponentError, which is swallowed so the
                            // remaining components are still processed.
                            try {
                                Borland.Vcl.TComponentHelper.set_Name(C, S);
                            }
                            catch (Borland.Vcl.EComponentError) {
                            }
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Adds one whenever there is a remainder: RoundDiv(7, 2) is 3 + 1 = 4 and RoundDiv(8, 2)
        /// is 4. A zero divisor throws DivideByZeroException.
        /// </summary>
        public static int RoundDiv(int I1, int I2) {
            int Result = I1 / I2 + (I1 % I2 != 0 ? 1 : 0);
            return Result;
        }
    
        public static Borland.Vcl.TSize Size(int cx, int cy) {
            Borland.Vcl.TSize Result = default(Borland.Vcl.TSize);
            Result.cx = cx;
            Result.cy = cy;
            return Result;
        }
    
        public static void SwapIntegers(ref int I1, ref int I2) {
            int Temp = I1;
            I1 = I2;
            I2 = Temp;
        }
    
        public static int GetRangeCenter(int ABound1, int ABound2) {
            int Result;
            // Integer division truncates toward zero, so the extra minus one on non-positive sums
            // rounds down instead. Examples: (3, 4) gives 3, (-3, -4) gives -8 / 2 = -4, and (0,
            // 0) gives -1 / 2 = 0.
            if (ABound1 + ABound2 > 0) {
                Result = (ABound1 + ABound2) / 2;
            }
            else {
                Result = (ABound1 + ABound2 - 1) / 2;
            }
            return Result;
        }
    
        public static bool StreamsEqual(Borland.Vcl.TMemoryStream AStream1, Borland.Vcl.TMemoryStream AStream2) {
            int Equal;
            // The size check comes first and short-circuits, so the memory is only converted to
            // strings and compared when the lengths agree.
            if (AStream1.Size != AStream2.Size || Borland.Delphi.Units.System.CompStr(Borland.Delphi.Units.System.StringOf(AStream1.Memory), Borland.Delphi.Units.System.StringOf(AStream2.Memory)) != 0) {
                Equal = 0;
            }
            else {
                Equal = 1;
            }
            bool Result = Equal != 0;
            return Result;
        }
    
        public static void OpenWebPage(string AWebAddress) {
            // Hands the address to the shell with the OPEN verb, no owner window, and empty
            // parameters and directory.
            Borland.Vcl.Units.ShellAPI.ShellExecute(System.IntPtr.Zero, "OPEN", AWebAddress, "", "", 3);
        }
    
        public static string GetCorrectPath(string S) {
            string Result = S;
            int Len = Result == null ? 0 : Result.Length;
            // The loop counts from 1 as in Delphi, hence I - 1 for the index. Every '/' becomes
            // PathDelim, and a null path is returned as null.
            for (int I = 1; I <= Len; I++) {
                if (Result[I - 1] == '/' ) {
                    Borland.Delphi.Units.System.SetCharAt(ref Result, I - 1, Borland.Vcl.Units.SysUtils.PathDelim);
                }
            }
            return Result;
        }
    
        internal static void CreateResStringLists() {
            // Each list is created only if missing. The original list is case-sensitive, so
            // lookups tell apart originals that differ only in case.
            if (FResOriginalStrings == null) {
                FResOriginalStrings = new Borland.Vcl.TStringList();
                FResOriginalStrings.CaseSensitive = true;
            }
            if (FResStrings == null) {
                FResStrings = new Borland.Vcl.TStringList();
            }
        }
    
        internal static void DestroyResStringLists() {
            // Each list goes through an object variable because FreeAndNil takes an object
            // reference. Both fields end up null, so a later set recreates them.
            object OriginalStrings = FResOriginalStrings;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref OriginalStrings);
            FResOriginalStrings = (OriginalStrings as Borland.Vcl.TStringList);
            object Strings = FResStrings;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref Strings);
            FResStrings = (Strings as Borland.Vcl.TStringList);
        }
    
        /// <summary>
        /// Falls back to the given text when no replacement has been set or the lists are gone.
        /// Otherwise the match's index picks the replacement from the parallel list.
        /// </summary>
        public static string cxGetResourceStringNet(string ResString) {
            string Result = ResString;
            if (FResOriginalStrings != null) {
                int I = FResOriginalStrings.IndexOf(ResString);
                if (I != -1) {
                    Result = FResStrings.get_Strings(I);
                }
            }
            return Result;
        }
    
        public static string cxGetResourceString(string ResString) {
            string Result = cxGetResourceStringNet(ResString);
            return Result;
        }
    
        /// <summary>
        /// Either overwrites an existing replacement in place or appends the original and its value
        /// together. This keeps both lists aligned and free of duplicate originals.
        /// </summary>
        public static void cxSetResourceStringNet(string ResString, string Value) {
            CreateResStringLists();
            int I = FResOriginalStrings.IndexOf(ResString);
            if (I != -1) {
                FResStrings.set_Strings(I, Value);
            }
            else {
                FResOriginalStrings.Add(ResString);
                FResStrings.Add(Value);
            }
        }
    
        internal static void StripInvalidNameChars(ref string AName) {
            int I = 1;
            while (I <= (AName == null ? 0 : AName.Length)) {
                char Ch = AName[I - 1];
                if (Ch >= '0' && Ch <= '9' || Ch >= 'A' && Ch <= 'Z' || Ch == '_' || Ch >= 'a' && Ch <= 'z') {
                    I = I + 1;
                }
                else if (Borland.Vcl.TLeadBytes.op_In(Ch, Borland.Vcl.Units.SysUtils.LeadBytes)) {
                    Borland.Delphi.Units.System.Delete(ref AName, I, 2);
                }
                else {
                    Borland.Delphi.Units.System.Delete(ref AName, I, 1);
                }
            }
        }
    
        internal static string BuildComponentName(System.ComponentModel.Component AOwnerComponent, string AClassName, string APrefixName, string ASuffixName, int ANumber) {
            string Result;
            string BaseName = ASuffixName;
            StripInvalidNameChars(ref BaseName);
            // A cleaned suffix that is empty or starts with a digit is not usable as a name on its
            // own, so the class name is put in front of it.
            bool StartsWithNonDigit = false;
            if (Borland.Delphi.Units.System.CompStr(BaseName, "") != 0 ) {
                char Ch = BaseName[0];
                StartsWithNonDigit = Ch < '0' || Ch > '9';
            }
            if (!StartsWithNonDigit && Borland.Delphi.Units.System.CompStr(AClassName, "") != 0) {
                // A matching prefix is cut from the class name: class "TcxGridDBTableView", prefix
                // "TcxGridDB" and an empty suffix give "TableView". Otherwise only a leading 'T'
                // is dropped, so "TButton" gives "Button".
                if (Borland.Delphi.Units.System.CompStr(APrefixName, "") != 0 && Borland.Vcl.Units.SysUtils.CompareText(APrefixName, Borland.Delphi.Units.System.Copy(AClassName, 1, APrefixName == null ? 0 : APrefixName.Length)) == 0 ) {
                    BaseName = Borland.Delphi.Units.System.Copy(AClassName, (APrefixName == null ? 0 : APrefixName.Length) + 1, AClassName == null ? 0 : AClassName.Length) + (BaseName == null ? "" : BaseName);
                }
                else {
                    BaseName = AClassName + (BaseName == null ? "" : BaseName);
                    if (BaseName[0] == 'T' ) {
                        Borland.Delphi.Units.System.Delete(ref BaseName, 1, 1);
                    }
                }
            }
            // The owner's name goes in front and a positive number at the end: owner "cxGrid1",
            // base "TableView" and number 1 give "cxGrid1TableView1".
            if (AOwnerComponent != null ) {
                Result = Borland.Vcl.TComponentHelper.get_Name(AOwnerComponent) + (BaseName == null ? "" : BaseName);
            }
            else {
                Result = BaseName;
            }
            if (ANumber > 0) {
                Result = Result + Borland.Vcl.Units.SysUtils.IntToStr(ANumber);
            }
            return Result;
        }
    
        internal static bool IsNameAvailable(ref OwnerComponentPair APair, string AName) {
            bool Result = true;
            int LastIndex = Borland.Vcl.TComponentHelper.get_ComponentCount(APair.AOwnerForm) - 1;
            for (int I = 0; I <= LastIndex; I++) {
                System.ComponentModel.Component Item = Borland.Vcl.TComponentHelper.get_Components(APair.AOwnerForm, I);
                // The component being named is skipped, so keeping its current name counts as
                // available. Names are compared case-insensitively.
                if (!Object.Equals(Item, APair.AComponent) && Borland.Vcl.Units.SysUtils.CompareText(Borland.Vcl.TComponentHelper.get_Name(Item), AName) == 0) {
                    Result = false;
                    break;
                }
            }
            return Result;
        }
    
        public static string CreateUniqueName(System.ComponentModel.Component AOwnerForm, System.ComponentModel.Component AOwnerComponent, System.ComponentModel.Component AComponent, string APrefixName, string ASuffixName) {
            OwnerComponentPair Pair = default(OwnerComponentPair);
            Pair.AComponent = AComponent;
            Pair.AOwnerForm = AOwnerForm;
            int I;
            // With a suffix, the unnumbered name is tried first, since 0 appends nothing; without
            // a suffix, numbering starts at 1.
            if (Borland.Delphi.Units.System.CompStr(ASuffixName, "") != 0) {
                I = 0;
            }
            else {
                I = 1;
            }
            string Result = default(string);
            for ( ; ; ) {
                Result = BuildComponentName(AOwnerComponent, Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.TObject(Pair.AComponent)), APrefixName, ASuffixName, I);
                if (IsNameAvailable(ref Pair, Result)) {
                    break;
                }
                I = I + 1;
                if (I == System.Int32.MinValue) {
                    break;
                }
            }
            return Result;
        }
    
        /// <summary>
        /// Reads the byte at P plus AOffset; P must point to memory that is readable at that
        /// offset.
        /// </summary>
        public static byte ReadFromMemory(System.IntPtr P, int AOffset) {
            byte Result = Marshal.ReadByte(P, AOffset);
            return Result;
        }
    
        /// <summary>
        /// Writes one byte at P plus AOffset under the same precondition.
        /// </summary>
        public static void WriteToMemory(System.IntPtr P, int AOffset, byte AValue) {
            Marshal.WriteByte(P, AOffset, AValue);
        }
    
        public static bool IsPropertyUnique(object AInstance, string APropertyName) {
            int I;
            int PropUniqueness;
            bool Result;
            System.Reflection.MemberInfo[] PropList = Borland.Vcl.Units.TypInfo.GetPropList(Borland.Delphi.TObjectHelper.ClassInfo(Borland.Delphi.Units.System.TObject(AInstance)), (Borland.Vcl.TTypeKinds)(262143), true);
            PropUniqueness = 0;
            int LastIndex = (PropList != null ? PropList.Length : 0) - 1;
            // Counts exact, case-sensitive name matches. The result is true only for exactly one
            // match, so both a missing name and a repeated name give false.
            for (I = 0; I <= LastIndex; I++) {
                if (Borland.Delphi.Units.System.CompStr(PropList[I].Name, APropertyName) == 0) {
                    PropUniqueness = PropUniqueness + 1;
                }
            }
            Result = PropUniqueness == 1;
            return Result;
        }
    
        /// <summary>
        /// Registered with System's finalize event by the static constructor.
        /// </summary>
        public static void Finalization() {
            DestroyResStringLists();
        }
    
        public static void RegisterClassGroups() {
            // The group is started before descendants are added to it; GroupDescendentsWith then
            // places TcxComponent descendants in that same group.
            Borland.Vcl.Units.Classes.StartClassGroup(Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
            Borland.Vcl.Units.Classes.GroupDescendentsWith(TcxComponent.TcxComponentClass.Instance, Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
        }
    }
}
