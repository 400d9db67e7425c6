object frmcxStyleSheetEditor: TfrmcxStyleSheetEditor
  Left = 0
  Top = 0
  Width = 600
  Height = 400
  Caption = 'frmcxStyleSheetEditor'
  object pnlBottom: TPanel
    Left = 0
    Top = 325
    Width = 592
    Height = 41
    Align = alBottom
    object pnlButtons: TPanel
      Left = 416
      Top = 0
      Width = 176
      Height = 41
      Align = alRight
      object btnOK: TButton
        Left = 8
        Top = 8
        Width = 75
        Height = 25
        Caption = 'btnOK'
        ModalResult = 1
      end
      object bntCancel: TButton
        Left = 92
        Top = 8
        Width = 75
        Height = 25
        Caption = 'bntCancel'
        ModalResult = 2
      end
    end
  end
  object pnlClient: TPanel
    Left = 0
    Top = 0
    Width = 592
    Height = 323
    Align = alClient
    object pnlStyles: TPanel
      Left = 0
      Top = 0
      Width = 240
      Height = 323
      Align = alLeft
      object pnlStylesCaption: TPanel
        Left = 0
        Top = 0
        Width = 240
        Height = 21
        Align = alTop
        Caption = 'pnlStylesCaption'
      end
      object pnlStylesButtons: TPanel
        Left = 144
        Top = 21
        Width = 96
        Height = 302
        Align = alRight
        object btnColor1: TButton
          Left = 8
          Top = 8
          Width = 80
          Height = 25
          Caption = 'btnColor1'
          OnClick = btnColor1Click
        end
        object cbColor: TCheckBox
          Left = 8
          Top = 40
          Width = 80
          Height = 17
          Caption = 'cbColor'
          OnClick = cbClick
        end
        object btnFont1: TButton
          Left = 8
          Top = 72
          Width = 80
          Height = 25
          Caption = 'btnFont1'
          OnClick = btnFont1Click
        end
        object cbFont: TCheckBox
          Left = 8
          Top = 104
          Width = 80
          Height = 17
          Caption = 'cbFont'
          OnClick = cbClick
        end
        object btnBitmap: TButton
          Left = 8
          Top = 136
          Width = 80
          Height = 25
          Caption = 'btnBitmap'
          OnClick = btnBitmapClick
        end
        object cbBitmap: TCheckBox
          Left = 8
          Top = 168
          Width = 80
          Height = 17
          Caption = 'cbBitmap'
          OnClick = cbClick
        end
      end
      object pnlStylesClient: TPanel
        Left = 0
        Top = 21
        Width = 144
        Height = 302
        Align = alClient
        object lbStyles: TListBox
          Left = 8
          Top = 8
          Width = 128
          Height = 286
          Style = lbOwnerDrawVariable
          MultiSelect = True
          OnClick = lbStylesClick
          OnDrawItem = lbStylesDrawItem
          OnMeasureItem = lbStylesMeasureItem
        end
      end
    end
    object Bevel: TBevel
      Left = 240
      Top = 0
      Width = 2
      Height = 323
      Align = alLeft
    end
    object pnlPreview: TPanel
      Left = 242
      Top = 0
      Width = 350
      Height = 323
      Align = alClient
      object pnlPreviewCaption: TPanel
        Left = 0
        Top = 0
        Width = 350
        Height = 21
        Align = alTop
        Caption = 'pnlPreviewCaption'
      end
      object pnlPreviewClient: TPanel
        Left = 0
        Top = 21
        Width = 350
        Height = 302
        Align = alClient
      end
    end
  end
  object ColorDialog: TColorDialog
  end
  object FontDialog: TFontDialog
  end
end
