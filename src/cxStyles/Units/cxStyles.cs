/*
 * Holds shared helpers for style objects. CombineParamsWithStyle merges a style's assigned values
 * into view parameters, and the first style to supply a value wins. CreateStyleSheetStyles copies
 * styles between two sheets by walking their style-typed properties through run-time type
 * information. A lazily built list records registered style sheet classes and is freed in
 * Finalization. Style sheets are saved to and loaded from ini files with one section per sheet
 * caption, one key per style property, and bitmaps hex-encoded into numbered chunk keys. Loading
 * depends on value keys coming before their bitmap chunk keys.
 */
using Borland.Delphi;
using Borland.Vcl.Units;

namespace cxStyles.Units
{
    public sealed partial class cxStyles
    {
        /// <summary>
        /// Registered style sheet classes. It is null until the first RegisterStyleSheetClass and
        /// again after Finalization, and all three registry methods accept a null list.
        /// </summary>
        internal static Borland.Vcl.TList FStyleSheetClasses;

        // Equivalent of the Delphi initialization/finalization section.
        static cxStyles()
        {
            FStyleSheetClasses = null;
            // Passes Finalization to a System helper and then registers the style classes, so both
            // steps run once, when the type is initialized.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(Finalization);
            RegisterStyleClasses();
        }

        internal static string BinaryStreamToString(Borland.Vcl.TMemoryStream AStream)
        {
            string Result;
            // Two hex characters per byte: a 3-byte stream needs 6 bytes of text. Max keeps the
            // array length from going negative.
            byte[] LS = new byte[System.Math.Max(0, (int)AStream.Size * 2)];
            Borland.Vcl.Units.Classes.BinToHex(AStream.Memory, 0, ref LS, 0, (int)AStream.Size);
            Result = Borland.Delphi.Units.System.StringOf(LS);
            return Result;
        }

        internal static void StringToBinaryStream(string S, Borland.Vcl.TMemoryStream AStream)
        {
            // Resetting Position means a later LoadFromStream reads from the first decoded byte,
            // because HexToBin writes straight into Memory and does not move Position.
            AStream.Position = 0;
            // Half the text length, rounded down: 6 characters give 3 bytes, and a 7th unpaired
            // character is dropped.
            AStream.Size = (S?.Length ?? 0) / 2;
            var bytes = Borland.Delphi.Units.System.BytesOf(S);
            Borland.Vcl.Units.Classes.HexToBin(bytes, 0, AStream.Memory, 0, (int)AStream.Size);
        }

        public static bool UseStyle(TcxStyle AStyle, TcxStyleValue AStyleValue)
        {
            bool Result;
            // Each TcxStyleValue is tested as the bit at its ordinal position in AssignedValues,
            // the same mask TakeStyleValue builds. A null style gives false.
            if (AStyle != null && ((int)AStyle.AssignedValues & (1 << (int)AStyleValue)) != 0)
                Result = true;
            else
                Result = false;
            return Result;
        }

        internal static bool VerifyBitmap(Borland.Vcl.TBitmap ABitmap)
        {
            bool Result;
            if (ABitmap.Width > 0 && ABitmap.Height > 0)
                Result = true;
            else
                Result = false;
            return Result;
        }

        public static TcxStyleValues CombineParamsWithStyle(
            TcxStyle AStyle,
            TcxStyleValues AHasValues,
            ref cxGraphics.TcxViewParams AParams)
        {
            // The holder bundles the style and the incoming set so TakeStyleValue can read both by
            // ref.
            var locals = new HasValuesHolder
            {
                AHasValues = AHasValues,
                AStyle = AStyle,
            };
            // Starts from the values already supplied, so a caller can pass the result into the
            // next style's call. For example, if AHasValues holds svColor and the style assigns
            // colour and text colour, only the text colour is copied and the result holds both.
            TcxStyleValues Result = locals.AHasValues;
            // Nothing is merged for a null style or one whose component is being destroyed, and
            // the incoming set is returned unchanged.
            if (locals.AStyle != null &&
                (byte)Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)locals.AHasValues, 1, 0, 1, 0) != 15 &&
                (Borland.Vcl.TComponentHelper.get_ComponentState(locals.AStyle) & Borland.Vcl.TComponentState.csDestroying) == 0)
            {
                // TakeStyleValue lets a value be copied only when the style assigns it and
                // AHasValues does not yet hold it. It also records that value in Result, so earlier
                // styles in a chain take precedence.
                if (TakeStyleValue(ref locals, TcxStyleValue.svColor, ref Result))
                    AParams.Color = locals.AStyle.Color;
                // The font is taken only when the style has a Font object, even if svFont is
                // assigned.
                if ((locals.AStyle.Font != null) && TakeStyleValue(ref locals, TcxStyleValue.svFont, ref Result))
                    AParams.Font = locals.AStyle.Font;
                if (TakeStyleValue(ref locals, TcxStyleValue.svTextColor, ref Result))
                    AParams.TextColor = locals.AStyle.TextColor;
                if (TakeStyleValue(ref locals, TcxStyleValue.svBitmap, ref Result))
                    AParams.Bitmap = locals.AStyle.Bitmap;
            }
            return Result;
        }

        /// <summary>
        /// True when the style assigns the value and no earlier style has given it; the value is
        /// then recorded in AResult.
        /// </summary>
        private static bool TakeStyleValue(ref HasValuesHolder locals, TcxStyleValue AValue, ref TcxStyleValues AResult)
        {
            // Builds the same single-bit mask that UseStyle tests.
            TcxStyleValues AFlag = (TcxStyleValues)(1 << (int)AValue);
            bool Result = UseStyle(locals.AStyle, AValue) && (locals.AHasValues & AFlag) == 0;
            if (Result)
                AResult |= AFlag;
            return Result;
        }

        public static void CreateStyleSheetStyles(
            TcxCustomStyleSheet ADestStyleSheet,
            TcxCustomStyleSheet ASourceStyleSheet,
            TcxStyleGetName AStyleGetName = null)
        {
            // Styles are copied only when both sheets use the same styles class, so the property
            // list read from the destination also matches the source.
            if (object.Equals(
                (Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(ADestStyleSheet) as TcxCustomStyleSheet.StyleSheetClass).GetStylesClass(),
                (Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(ASourceStyleSheet) as TcxCustomStyleSheet.StyleSheetClass).GetStylesClass()))
            {
                // Lists the class-typed properties of the destination's styles class. Each style
                // slot is one such property.
                var propList = TypInfo.GetPropList(
                    cxClasses.TcxInterfacedPersistent.ClassInfo(
                        Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(ADestStyleSheet.GetStyles()) as TcxCustomStyles.TcxCustomStylesFactory),
                    Borland.Vcl.TTypeKinds.tkClass,
                    true);

                var count = propList?.Length ?? 0;
                for (var I = 0; I < count; I++)
                {
                    // Only properties whose declared type is exactly the style class count.
                    // Properties typed with another class, including a subclass, are skipped.
                    if (!object.Equals(
                        TypInfo.GetTypeData(Borland.Vcl.TPropInfoHelper.PropType(propList[I])).ClassType(),
                        TcxStyle.StyleFactory.StyleInstance))
                        continue;

                    // Both sides are read by the same property name, which the shared styles class
                    // makes valid.
                    var currentStyle = TypInfo.GetObjectProp(ADestStyleSheet.GetStyles(), propList[I].Name, null) as TcxStyle;
                    var sourceStyle = TypInfo.GetObjectProp(ASourceStyleSheet.GetStyles(), propList[I].Name, null) as TcxStyle;

                    if (sourceStyle != null)
                    {
                        if (currentStyle != null)
                        {
                            // An existing destination style is kept and overwritten in place, so
                            // anything already pointing at it sees the new values.
                            currentStyle.Assign(sourceStyle);
                            continue;
                        }

                        // A new style is created only when there is a repository to own it and the
                        // source actually assigns something. Otherwise the destination slot is
                        // left as it was, because the continue below skips the clearing step.
                        if (ADestStyleSheet.StyleRepository != null && sourceStyle.AssignedValues != 0)
                        {
                            // The new style belongs to the destination sheet's owner, and
                            // AStyleGetName can rename it before it is assigned.
                            currentStyle = ADestStyleSheet.StyleRepository.CreateItemEx(
                                TcxStyle.StyleFactory.StyleInstance,
                                Borland.Vcl.TComponentHelper.get_Owner(ADestStyleSheet)) as TcxStyle;

                            if (AStyleGetName != null)
                                currentStyle.set_Name(AStyleGetName(currentStyle));

                            currentStyle.Assign(sourceStyle);
                            TypInfo.SetObjectProp(ADestStyleSheet.GetStyles(), propList[I], currentStyle, true);
                        }

                        continue;
                    }

                    // A missing source style clears the matching destination slot, so the
                    // destination ends up mirroring the source's empty slots.
                    TypInfo.SetObjectProp(ADestStyleSheet.GetStyles(), propList[I], null, true);
                }
            }
        }

        public static void RegisterStyleSheetClass(TcxCustomStyleSheet.StyleSheetClass AStyleSheetClass)
        {
            // The list is created on first use. A class already present is not added again, so
            // registering twice leaves one entry.
            if (FStyleSheetClasses == null)
                FStyleSheetClasses = new Borland.Vcl.TList();

            if (FStyleSheetClasses.IndexOf(AStyleSheetClass) == -1)
                FStyleSheetClasses.Add(AStyleSheetClass);
        }

        public static void UnregisterStyleSheetClass(TcxCustomStyleSheet.StyleSheetClass AStyleSheetClass)
        {
            // Removing a class that was never registered, or calling this before any registration,
            // changes nothing.
            if (FStyleSheetClasses != null)
                FStyleSheetClasses.Remove(AStyleSheetClass);
        }

        public static void GetRegisteredStyleSheetClasses(Borland.Vcl.TList AList)
        {
            // AList is emptied first, so it ends up empty when nothing is registered and otherwise
            // holds the classes in registration order.
            AList.Clear();
            if (FStyleSheetClasses != null)
            {
                for (var i = 0; i <= FStyleSheetClasses.Count - 1; i++)
                    AList.Add(FStyleSheetClasses[i]);
            }
        }

        internal static string ColorToText(Borland.Vcl.TColor AColor)
        {
            // Writes the colour as a plain decimal integer. TextToColor reads it back with
            // StrToInt.
            string Result = SysUtils.IntToStr((int)AColor);
            return Result;
        }

        internal static Borland.Vcl.TColor TextToColor(string ASt)
        {
            Borland.Vcl.TColor Result;
            // The comparison ignores case, so "Default" also maps to clDefault. Any other text
            // that is not an integer makes StrToInt raise.
            if (SysUtils.CompareText(ASt, "default") != 0)
                Result = (Borland.Vcl.TColor)SysUtils.StrToInt(ASt);
            else
                Result = Borland.Vcl.TColor.clDefault;
            return Result;
        }

        internal static string FontToText(Borland.Vcl.TFont AFont)
        {
            // The layout is name, size and a bracketed set of style letters. Arial at size 10,
            // bold and italic, gives "Arial,10,[BI]".
            var Result = AFont.Name + "," + SysUtils.IntToStr(AFont.Size) + ",[";

            if ((AFont.Style & Borland.Vcl.TFontStyles.fsBold) != 0)
                Result += "B";
            if ((AFont.Style & Borland.Vcl.TFontStyles.fsItalic) != 0)
                Result += "I";
            if ((AFont.Style & Borland.Vcl.TFontStyles.fsUnderline) != 0)
                Result += "U";
            if ((AFont.Style & Borland.Vcl.TFontStyles.fsStrikeOut) != 0)
                Result += "S";
            Result += "]";
            return Result;
        }

        /// <summary>
        /// AState only carries the target font.
        /// </summary>
        internal static void SetFontSize(ref FontState AState, string AText)
        {
            try
            {
                AState.AFont.Size = SysUtils.StrToInt(AText);
            }
            catch (System.Exception)
            {
                // A size that is not a number leaves the font size unchanged.
            }
        }

        internal static void TextToFont(Borland.Vcl.TFont AFont, string ASt)
        {
            var locals = new FontState
            {
                AFont = AFont,
            };
            string Str = ASt;
            // Text with no comma sets only the name, and size and style stay as they were.
            if (Borland.Delphi.Units.System.Pos(",", Str) == 0)
                AFont.Name = Str;
            else
            {
                // The commas found by Pos mark the boundaries between name, size and style
                // letters, the order FontToText writes.
                AFont.Name = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str, 1, Borland.Delphi.Units.System.Pos(",", Str) - 1);
                Str = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str, Borland.Delphi.Units.System.Pos(",", Str) + 1, Str?.Length ?? 0);

                if (Borland.Delphi.Units.System.Pos(",", Str) == 0)
                {
                    SetFontSize(ref locals, Str);
                }
                else
                {
                    SetFontSize(ref locals,
                        Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str, 1, Borland.Delphi.Units.System.Pos(",", Str) - 1));

                    Str = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str, Borland.Delphi.Units.System.Pos(",", Str) + 1, Str?.Length ?? 0);
                    // Style letters are only added. Bold, italic, underline or strike-out already
                    // set on AFont stay set even when their letter is absent.
                    if (Borland.Delphi.Units.System.Pos("B", Str) > 0)
                        AFont.Style = AFont.Style | Borland.Vcl.TFontStyles.fsBold;
                    if (Borland.Delphi.Units.System.Pos("I", Str) > 0)
                        AFont.Style = AFont.Style | Borland.Vcl.TFontStyles.fsItalic;
                    if (Borland.Delphi.Units.System.Pos("U", Str) > 0)
                        AFont.Style = AFont.Style | Borland.Vcl.TFontStyles.fsUnderline;
                    if (Borland.Delphi.Units.System.Pos("S", Str) > 0)
                        AFont.Style = AFont.Style | Borland.Vcl.TFontStyles.fsStrikeOut;
                }
            }
        }

        internal static void SaveBitmapToIniFile(
            Borland.Vcl.TIniFile AIniFile,
            Borland.Vcl.TBitmap ABitmap,
            string ASectionName,
            string ABitmapName)
        {
            int I;
            var MemoryStream = new Borland.Vcl.TMemoryStream();
            string Str;
            try
            {
                // The bitmap is serialized and hex-encoded while the stream is alive. The stream
                // is freed before any ini writes.
                ABitmap.SaveToStream(MemoryStream);
                Str = BinaryStreamToString(MemoryStream);
            }
            finally
            {
                MemoryStream.Free();
            }

            // Writes ceil(length / 2047) chunks under keys ABitmapName0, ABitmapName1 and so on. A
            // 5000-character string gives (5000 + 2046) / 2047 = 3 chunks, indices 0 to 2.
            // LoadStyleFromIniFile reads them back in that numbering.
            for (I = 0; I <= (((Str?.Length ?? 0) + 2047 - 1) / 2047 - 1); I++)
                AIniFile.WriteString(ASectionName, ABitmapName + SysUtils.IntToStr(I), Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str, 1 + I * 2047, 2047));
        }

        internal static void SaveStyleToIniFile(ref FileEmptyHolder AState, Borland.Vcl.TIniFile AIniFile, string AStyleSheetCaption, string AStyleName, TcxStyle AStyle)
        {
            string S;
            // An unassigned colour is written as "default", which TextToColor turns into clDefault
            // on load.
            if ((AStyle.AssignedValues & TcxStyleValues.svColor) != 0)
                S = ColorToText(AStyle.Color);
            else
                S = "default";

            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(S, "") != 0)
                S += ",";

            // The text colour always takes the second field, so the font, when present, always
            // starts in the third.
            if ((AStyle.AssignedValues & TcxStyleValues.svTextColor) != 0)
                S += ColorToText(AStyle.TextColor);
            else
                S += "default";

            if ((AStyle.AssignedValues & TcxStyleValues.svFont) != 0)
            {
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(S, "") != 0)
                    S += ",";

                // Example of a full value line: colour 255, unassigned text colour and font Arial
                // 10 bold give "255,default,Arial,10,[B]".
                S += FontToText(AStyle.Font);
            }

            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(S, "") != 0)
            {
                AIniFile.WriteString(AStyleSheetCaption, AStyleName, S);
                // Only a written value line marks the file as non-empty. Bitmap chunks do not
                // change the flag.
                AState.AIsFileEmpty = false;
            }

            // The bitmap is written only when it is assigned and has a positive width and height.
            // Its keys become the style name plus "Bitmap" plus a chunk index.
            if (((AStyle.AssignedValues & TcxStyleValues.svBitmap) != 0) && VerifyBitmap(AStyle.Bitmap))
                SaveBitmapToIniFile(AIniFile, AStyle.Bitmap, AStyleSheetCaption, AStyleName + "Bitmap");
        }

        /// <summary>
        /// Each sheet's section is named by its Caption, and each key by the style property name.
        /// Unassigned style slots write nothing.
        /// </summary>
        internal static void SaveStyleSheetToIniFile(ref FileEmptyHolder AState, TcxCustomStyleSheet AStyleSheet, Borland.Vcl.TIniFile AIniFile)
        {
            int I;
            var propList = TypInfo.GetPropList(
                cxClasses.TcxInterfacedPersistent.ClassInfo(
                    Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(AStyleSheet.GetStyles()) as TcxCustomStyles.TcxCustomStylesFactory),
                Borland.Vcl.TTypeKinds.tkClass,
                true);
            var count = propList?.Length ?? 0;
            for (I = 0; I < count; I++)
            {
                if (!object.Equals(
                    TypInfo.GetTypeData(Borland.Vcl.TPropInfoHelper.PropType(propList[I])).ClassType(),
                    TcxStyle.StyleFactory.StyleInstance))
                    continue;

                if (!(TypInfo.GetObjectProp(AStyleSheet.GetStyles(), propList[I], null) is TcxStyle style))
                    continue;

                SaveStyleToIniFile(ref AState, AIniFile, AStyleSheet.Caption, propList[I].Name, style);
            }
        }

        public static void SaveStyleSheetsToIniFile(string AIniFileName, Borland.Vcl.TList AList)
        {
            // One flag is shared across all sheets, so it stays true only if no sheet wrote a
            // value line.
            var locals = new FileEmptyHolder
            {
                AIsFileEmpty = true,
            };
            Borland.Delphi.Text F = default;

            try
            {
                var IniFile = new Borland.Vcl.TIniFile(AIniFileName);
                try
                {
                    // Sheets are written in list order into one ini file.
                    for (var i = 0; i <= AList.Count - 1; i++)
                        SaveStyleSheetToIniFile(ref locals, AList[i] as TcxCustomStyleSheet, IniFile);
                }
                finally
                {
                    IniFile.Free();
                }
            }
            finally
            {
                // This sits in the finally block, so it runs when nothing was written, including
                // when an exception stopped the save before any value line.
                if (locals.AIsFileEmpty)
                {
                    Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref F, AIniFileName);
                    Borland.Delphi.Units.System.__n7dd30df0ee08fa2fa5829c2f(F);
                    Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
                    Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(F);
                    Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
                }
            }
        }

        /// <summary>
        /// AStyleNameIndex is the caller's loop index. Every path must advance it, or the loop in
        /// LoadStyleSheetFromIniFile does not move on.
        /// </summary>
        internal static void LoadStyleFromIniFile(
            ref StyleSheetState AState,
            Borland.Vcl.TIniFile AIniFile,
            TcxCustomStyleSheet AStyleSheet,
            string AStyleName,
            ref int AStyleNameIndex)
        {
            // Empty key names are skipped by moving the index past them.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(AStyleName, "") == 0)
            {
                AStyleNameIndex++;
                return;
            }

            int I;
            TcxStyle Style;
            bool IsBitmapEntry;

            // Any key containing "Bitmap" is a bitmap entry. The style name is the text before its
            // first occurrence, so "ContentBitmap0" maps to property Content.
            var bitmapPos = Borland.Delphi.Units.System.Pos("Bitmap", AStyleName);
            if (bitmapPos > 0)
            {
                IsBitmapEntry = true;
                AStyleName = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(AStyleName, 1, bitmapPos - 1);
            }
            else
            {
                IsBitmapEntry = false;
            }

            var propInfo = TypInfo.GetPropInfo(
                cxClasses.TcxInterfacedPersistent.ClassInfo(
                    Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(AStyleSheet.GetStyles()) as TcxCustomStyles.TcxCustomStylesFactory),
                AStyleName);
            // Keys that match no property, or a property not typed exactly as the style class, are
            // skipped.
            if (propInfo == null || !object.Equals(TypInfo.GetTypeData(Borland.Vcl.TPropInfoHelper.PropType(propInfo)).ClassType(), TcxStyle.StyleFactory.StyleInstance))
            {
                AStyleNameIndex++;
            }
            else
            {
                string AStr;
                if (IsBitmapEntry)
                {
                    // Chunks are decoded into the style already set on this property by the
                    // earlier value key. This needs the value key read before its bitmap keys, the
                    // order SaveStyleToIniFile writes them.
                    Style = TypInfo.GetObjectProp(AStyleSheet.GetStyles(), propInfo, null) as TcxStyle;

                    AStr = "";
                    I = 0;
                    // Chunks are joined from index 0 until a number is missing. The index advances
                    // once per chunk, so the caller skips the chunk keys this call already
                    // consumed. With keys Content, ContentBitmap0 and ContentBitmap1 at positions
                    // 0 to 2, the value key moves the index to 1, and this loop moves it to 3.
                    while (true)
                    {
                        string AName;
                        AName = AStyleName + "Bitmap" + SysUtils.IntToStr(I);
                        if (!AIniFile.ValueExists(AStyleSheet.Caption, AName))
                            break;

                        AStr += AIniFile.ReadString(AStyleSheet.Caption, AName, "");
                        AStyleNameIndex++;
                        I++;
                    }

                    var MemoryStream = new Borland.Vcl.TMemoryStream();
                    try
                    {
                        StringToBinaryStream(AStr, MemoryStream);
                        Style.Bitmap.LoadFromStream(MemoryStream);
                    }
                    finally
                    {
                        MemoryStream.Free();
                    }
                }
                else
                {
                    // Every value key creates a new style in the repository, owned by AOwner when
                    // one is given and by the repository otherwise.
                    if (AState.AOwner != null)
                        Style = AState.AStyleRepository.CreateItemEx(TcxStyle.StyleFactory.StyleInstance, AState.AOwner) as TcxStyle;
                    else
                        Style = AState.AStyleRepository.CreateItem(TcxStyle.StyleFactory.StyleInstance) as TcxStyle;

                    if (AState.AStyleGetName != null)
                        Style.set_Name(AState.AStyleGetName(Style));

                    AStr = AIniFile.ReadString(AStyleSheet.Caption, AStyleName, "");

                    // Fields are split at commas. The first is the colour, the second the text
                    // colour, and everything after the second comma goes to TextToFont, so the
                    // font's own commas stay intact. For "255,default,Arial,10,[B]", Color is 255,
                    // TextColor is clDefault and the font text is "Arial,10,[B]".
                    if (Borland.Delphi.Units.System.Pos(",", AStr) == 0)
                    {
                        Style.Color = TextToColor(AStr);
                    }
                    else
                    {
                        Style.Color = TextToColor(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(AStr, 1, Borland.Delphi.Units.System.Pos(",", AStr) - 1));
                        AStr = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(AStr, Borland.Delphi.Units.System.Pos(",", AStr) + 1, AStr?.Length ?? 0);
                        if (Borland.Delphi.Units.System.Pos(",", AStr) == 0)
                        {
                            Style.TextColor = TextToColor(AStr);
                        }
                        else
                        {
                            Style.TextColor = TextToColor(
                                Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(AStr, 1, Borland.Delphi.Units.System.Pos(",", AStr) - 1));

                            TextToFont(
                                Style.Font,
                                Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(AStr, Borland.Delphi.Units.System.Pos(",", AStr) + 1, AStr?.Length ?? 0));
                        }
                    }

                    // The new style is stored in the property. A later bitmap key for the same
                    // name finds it here.
                    TypInfo.SetObjectProp(AStyleSheet.GetStyles(), propInfo, Style, true);
                    AStyleNameIndex++;
                }
            }
        }

        internal static void LoadStyleSheetFromIniFile(ref StyleSheetState AState, string AStyleSheetName, Borland.Vcl.TIniFile AIniFile)
        {
            var StringList = new Borland.Vcl.TStringList();
            try
            {
                // A section with no keys produces no style sheet.
                AIniFile.ReadSection(AStyleSheetName, StringList);
                if (StringList.Count > 0)
                {
                    TcxCustomStyleSheet StyleSheet;
                    if (AState.AOwner != null)
                        StyleSheet = AState.AStyleRepository.CreateStyleSheetEx(AState.AStyleSheetClass, AState.AOwner);
                    else
                        StyleSheet = AState.AStyleRepository.CreateStyleSheet(AState.AStyleSheetClass);

                    // The caller's list, when given, receives each created sheet in section order.
                    if (AState.AStyleSheetList != null)
                        AState.AStyleSheetList.Add(StyleSheet);

                    // The caption is the section name, so saving the sheet again writes to the
                    // same section.
                    StyleSheet.Caption = AStyleSheetName;

                    var i = 0;
                    // The index is advanced inside LoadStyleFromIniFile, by one for a value or
                    // skipped key and by the chunk count for a bitmap.
                    while (i < StringList.Count)
                        LoadStyleFromIniFile(ref AState, AIniFile, StyleSheet, StringList[i], ref i);
                }
            }
            finally
            {
                StringList.Free();
            }
        }

        public static void LoadStyleSheetsFromIniFile(
            string AIniFileName,
            TcxStyleRepository AStyleRepository,
            TcxCustomStyleSheet.StyleSheetClass AStyleSheetClass,
            Borland.Vcl.TStrings AStyleSheetNames = null,
            System.ComponentModel.Component AOwner = null,
            Borland.Vcl.TList AStyleSheetList = null,
            TcxStyleGetName AStyleGetName = null)
        {
            // Bundles the parameters so they reach each sheet and style load through one ref
            // argument.
            var locals = new StyleSheetState
            {
                AStyleGetName = AStyleGetName,
                AStyleSheetList = AStyleSheetList,
                AOwner = AOwner,
                AStyleSheetClass = AStyleSheetClass,
                AStyleRepository = AStyleRepository,
            };

            var IniFile = new Borland.Vcl.TIniFile(AIniFileName);
            var StringList = new Borland.Vcl.TStringList();
            try
            {
                // A null or empty name list means every section in the file is loaded as a style
                // sheet.
                if (AStyleSheetNames == null || AStyleSheetNames.Count == 0)
                    IniFile.ReadSections(StringList);
                else
                    StringList.AddStrings(AStyleSheetNames);

                for (var i = 0; i <= StringList.Count - 1; i++)
                    LoadStyleSheetFromIniFile(ref locals, StringList[i], IniFile);
            }
            finally
            {
                StringList.Free();
                IniFile.Free();
            }
        }

        public static void Finalization()
        {
            // FreeAndNil takes an object by ref, so the field passes through an object local and
            // is then set back, leaving it null.
            object StyleSheetClasses = FStyleSheetClasses;
            SysUtils.FreeAndNil(ref StyleSheetClasses);
            FStyleSheetClasses = StyleSheetClasses as Borland.Vcl.TList;
        }

        public static void RegisterStyleClasses()
        {
            // Groups the style, style sheet and repository class hierarchies under the class group
            // started on the same argument. RegisterClasses then makes the style class findable by
            // name during streaming.
            Borland.Vcl.Units.Classes.StartClassGroup(Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
            Borland.Vcl.Units.Classes.GroupDescendentsWith(TcxCustomStyle.StyleMetaClass.Instance, Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
            Borland.Vcl.Units.Classes.GroupDescendentsWith(TcxCustomStyleSheet.StyleSheetClass.Instance, Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
            Borland.Vcl.Units.Classes.GroupDescendentsWith(TcxStyleRepository.StyleRepositoryClass.Instance, Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
            var classes = new Borland.Delphi.ClassReference[1];
            classes[0] = TcxStyle.StyleFactory.StyleInstance;
            Borland.Vcl.Units.Classes.RegisterClasses(classes);
        }
    }
}
