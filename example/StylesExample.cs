/*
 * Defines a list style set with one Rows slot and a style sheet class whose styles factory is that
 * set. The run builds a sheet captioned "Ocean" in a repository, gives its Rows slot a
 * navy-on-white style, saves the sheet list to a temporary INI file, prints and deletes the file,
 * and frees the repository. Each nested factory holds a static Instance, records the type handle
 * of the class it builds and overrides CreateInstance. This lets the repository and the sheet make
 * instances through the factory without naming the concrete type.
 */
using System;
using System.ComponentModel;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using cxStyles;

namespace Example
{
    internal static class StylesExample
    {
        /// <summary>The styles a list control would offer: one slot for its rows.</summary>
        internal sealed class TListStyles : TcxStyles
        {
            public TListStyles(MarshalByRefObject AOwner) : base(AOwner) { }
            /// <summary>
            /// Rows is a named view of slot 0 of the inherited style indexer; another slot would
            /// need its own index.
            /// </summary>
            public TcxStyle Rows { get => this[0]; set => this[0] = value; }

            internal sealed class TListStylesClass : TcxStylesFactory
            {
                public static readonly TListStylesClass Instance = new();
                /// <summary>
                /// FInstanceTypeHandle records which type this factory stands for.
                /// </summary>
                public TListStylesClass() { FInstanceTypeHandle = typeof(TListStyles).TypeHandle; }
                public override object CreateInstance(MarshalByRefObject AOwner) { return new TListStyles(AOwner); }
            }
        }

        internal sealed class TListStyleSheet : TcxCustomStyleSheet
        {
            public TListStyleSheet(Component AOwner) : base(AOwner) { }

            internal sealed class TListStyleSheetClass : StyleSheetClass
            {
                public static readonly TListStyleSheetClass Instance = new();
                public TListStyleSheetClass() { FInstanceTypeHandle = typeof(TListStyleSheet).TypeHandle; }
                /// <summary>
                /// This link makes Sheet.GetStyles() return a TListStyles, which the cast to
                /// TListStyles in Run depends on.
                /// </summary>
                public override TcxCustomStyles.TcxCustomStylesFactory GetStylesClass() { return TListStyles.TListStylesClass.Instance; }
                public override object CreateInstance(Component AOwner) { return new TListStyleSheet(AOwner); }
            }
        }

        internal static void Run()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "styles-example.ini");
            TcxStyleRepository Repository = new TcxStyleRepository(null);
            TcxCustomStyleSheet Sheet = Repository.CreateStyleSheet(TListStyleSheet.TListStyleSheetClass.Instance);
            Sheet.Caption = "Ocean";
            TcxStyle Style = (TcxStyle)Repository.CreateItem(TcxStyle.StyleFactory.StyleInstance);
            Style.Color = TColor.clNavy;
            Style.TextColor = TColor.clWhite;
            ((TListStyles)Sheet.GetStyles()).Rows = Style;

            // The save routine takes a TList of sheets, so the single sheet is wrapped in one.
            TList Sheets = new TList();
            Sheets.Add(Sheet);
            cxStyles.Units.cxStyles.SaveStyleSheetsToIniFile(FileName, Sheets);
            Console.WriteLine(File.ReadAllText(FileName));
            File.Delete(FileName);
            // The repository was created with a null owner, so nothing else frees it.
            Repository.Free();
        }
    }
}
