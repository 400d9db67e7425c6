/*
 * Saves and restores an object's properties and its tree of child objects through reader and
 * writer objects for ini files, the registry, streams or any supplied factory. Each public entry
 * point sets FStoredObject, creates or takes a reader or writer, and calls InternalStoreTo or
 * InternalRestoreFrom. Those methods move each property through GetPropertyValue or
 * SetPropertyValue, then recurse by making a fresh TcxStorage for every child found by
 * GetChildren. Properties are read and written through published type information unless
 * UseInterfaceOnly is on or the property kind is not handled; in those cases the stored object's
 * IcxStoredObject interface is used, while IcxStoredParent lists, creates and deletes children.
 * Each nested object is addressed by a path made of its parent's full name, a slash and its own
 * name.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace cxStorage
{
  [TUnitNameAttribute("cxStorage")]
  public partial class TcxStorage : Object
  {
    /// <summary>
    /// Class reference whose shared Instance carries the type handle of TcxStorage; the static
    /// class helpers near the end of the class take it as their Self argument.
    /// </summary>
    public class StorageClassReference : ClassReference
    {
      public static StorageClassReference Instance = new StorageClassReference();
      public StorageClassReference() : base()
      {
        this.FInstanceTypeHandle = typeof(TcxStorage).TypeHandle;
      }
    }
    
    /// <summary>
    /// When non-empty, joined to the object name with a dot before FObjectNamePrefix is added;
    /// child storages always get an empty value.
    /// </summary>
    internal string @FNamePrefix;
    
    /// <summary>
    /// Mode flags returned by GetStorageModes when no OnGetStorageModes handler is assigned; the
    /// code tests smSavePublishedClassProperties, smChildrenCreating and smChildrenDeleting.
    /// </summary>
    internal TcxStorageModes @FModes;
    
    /// <summary>
    /// Set on child storages to the parent's full object name plus a slash; when it is null, C#
    /// string concatenation adds nothing, so the full name is just the object name.
    /// </summary>
    internal string @FObjectNamePrefix;
    
    /// <summary>
    /// Passed to the writer factory by StoreTo; the name and stream constructors set it to true.
    /// </summary>
    internal bool @FReCreate;
    
    /// <summary>
    /// Name handed to reader and writer factories and constructors, and the file whose existence
    /// RestoreFromIni checks.
    /// </summary>
    internal string @FStorageName;
    
    /// <summary>
    /// Used only by RestoreFromStream and StoreToStream; the factory-based entry points ignore it.
    /// </summary>
    internal TStream @FStream;
    
    /// <summary>
    /// Object currently being stored or restored; every property, name and child lookup in this
    /// class works on it.
    /// </summary>
    internal object @FStoredObject;
    
    /// <summary>
    /// When true, class-typed properties holding a Component are saved as that component's name and
    /// restored by looking the name up through OnGetComponentByName.
    /// </summary>
    internal bool @FSaveComponentPropertiesByName;
    
    /// <summary>
    /// Fallback value for GetUseInterfaceOnly; when it applies and is true, every property read and
    /// write goes to IcxStoredObject instead of type information.
    /// </summary>
    internal bool @FUseInterfaceOnly;
    
    /// <summary>
    /// When assigned, its result replaces FModes in every GetStorageModes call.
    /// </summary>
    internal TcxGetStorageModesEvent @FOnGetStorageModes;
    
    /// <summary>
    /// Resolves a stored component name back to a component during restore; without it no by-name
    /// reference is restored.
    /// </summary>
    internal TcxGetComponentByNameEvent @FOnGetComponentByName;
    
    /// <summary>
    /// Filter asked for each non-null class property before it is treated as a child.
    /// </summary>
    internal TcxTestClassPropertyEvent @FOnTestClassProperty;
    
    /// <summary>
    /// When assigned, its result replaces FUseInterfaceOnly in every GetUseInterfaceOnly call.
    /// </summary>
    internal TcxGetUseInterfaceOnlyEvent @FOnGetUseInterfaceOnly;
    
    /// <summary>
    /// Tries IcxStoredParent.CreateChild first; only if that yields null or the interface is
    /// missing, and the stored object is a TCollection, is a new collection item added, with
    /// AClassName unused on that path. A null result makes InternalRestoreFrom skip the stored
    /// child.
    /// </summary>
    internal object CreateChild([In] string AObjectName, [In] string AClassName)
    {
      object Result = null;
      object supported;
      bool isStoredParent = SysUtils.Supports(FStoredObject, typeof(IcxStoredParent).TypeHandle, out supported);
      IcxStoredParent storedParent = supported as IcxStoredParent;
      if (isStoredParent)
      {
        Result = storedParent.CreateChild(AObjectName, AClassName);
      }
      if (Result == null && FStoredObject is TCollection)
      {
        Result = ((TCollection)FStoredObject).Add();
      }
      return Result;
    }
    
    /// <summary>
    /// Replaces each empty name in the list with GetObjectName of the matching object, so
    /// InternalRestoreFrom can match children by name; names already present, such as collection
    /// indices, are kept. Example: an item that is neither a Component nor an IcxStoredObject gets
    /// the name Object.
    /// </summary>
    internal void CreateChildrenNames(TStringList AChildren)
    {
      int lastIndex = AChildren.Count - 1;
      for (int i = 0; i <= lastIndex; i++)
      {
        if (string.IsNullOrEmpty(AChildren.get_Strings(i)))
        {
          AChildren.set_Strings(i, GetObjectName(AChildren.get_Objects(i)));
        }
      }
    }
    
    /// <summary>
    /// IcxStoredParent takes priority; otherwise a child of a TCollection is freed directly, and
    /// for any other stored object nothing is removed.
    /// </summary>
    internal void DeleteChild([In] string AObjectName, object AObject)
    {
      object supported;
      bool isStoredParent = SysUtils.Supports(FStoredObject, typeof(IcxStoredParent).TypeHandle, out supported);
      IcxStoredParent storedParent = supported as IcxStoredParent;
      if (isStoredParent)
      {
        storedParent.DeleteChild(AObjectName, AObject);
      }
      else
      {
        if (FStoredObject is TCollection)
        {
          TObjectHelper.Free(AObject);
        }
      }
    }
    
    /// <summary>
    /// Adds the names of published properties whose type kind is class; GetChildren uses this list
    /// to find nested objects to store as children.
    /// </summary>
    internal void GetAllPublishedClassProperties(TStrings AProperties)
    {
      System.Type typeInfo = TObjectHelper.ClassInfo(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject));
      if (typeInfo != null)
      {
        TTypeData typeData = TypInfo.GetTypeData(typeInfo);
        // Nothing is added when type information is missing or the class has no published
        // properties; PropCount bounds the loop over the array from GetPropInfos.
        if (typeData.PropCount() > 0)
        {
          System.Reflection.MemberInfo[] propInfos = TypInfo.GetPropInfos(typeInfo);
          int lastIndex = typeData.PropCount() - 1;
          for (int i = 0; i <= lastIndex; i++)
          {
            if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfos[i])) == TTypeKind.tkClass)
            {
              AProperties.Add(propInfos[i].Name);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Adds every published property name except those of method kind, so event handler properties
    /// are never part of the property list.
    /// </summary>
    internal void GetAllPublishedProperties(TStrings AProperties)
    {
      System.Type typeInfo = TObjectHelper.ClassInfo(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject));
      if (typeInfo != null)
      {
        TTypeData typeData = TypInfo.GetTypeData(typeInfo);
        if (typeData.PropCount() > 0)
        {
          System.Reflection.MemberInfo[] propInfos = TypInfo.GetPropInfos(typeInfo);
          int lastIndex = typeData.PropCount() - 1;
          for (int i = 0; i <= lastIndex; i++)
          {
            if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfos[i])) != TTypeKind.tkMethod)
            {
              AProperties.Add(propInfos[i].Name);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Builds the name and object list of children that InternalStoreTo writes and
    /// InternalRestoreFrom matches against. Children from IcxStoredParent come first. Only when
    /// smSavePublishedClassProperties is set are collection items and class properties appended, so
    /// with that flag off only interface-supplied children exist.
    /// </summary>
    internal void GetChildren(TStringList AChildren)
    {
      TStringList classProperties;
      object classProperty;
      object supported;
      bool isStoredParent = SysUtils.Supports(FStoredObject, typeof(IcxStoredParent).TypeHandle, out supported);
      IcxStoredParent storedParent = supported as IcxStoredParent;
      if (isStoredParent)
      {
        storedParent.GetChildren(AChildren);
      }
      if ((GetStorageModes() & TcxStorageModes.smSavePublishedClassProperties) != 0)
      {
        classProperties = new TStringList();
        try
        {
          // Collection items are listed here only for collections without IcxStoredParent, since a
          // stored parent has already supplied its own children above.
          if (FStoredObject is TCollection)
          {
            if (!SysUtils.Supports(FStoredObject, typeof(IcxStoredParent).TypeHandle))
            {
              TCollection collection = FStoredObject as TCollection;
              int lastItemIndex = collection.Count - 1;
              for (int i = 0; i <= lastItemIndex; i++)
              {
                // Items are named by index; the third item of a collection is stored under the
                // name 2.
                AChildren.AddObject(SysUtils.IntToStr(i), collection.get_Items(i));
              }
            }
          }
          GetAllPublishedClassProperties(classProperties);
          int lastIndex = classProperties.Count - 1;
          for (int i = 0; i <= lastIndex; i++)
          {
            classProperty = GetClassProperty(classProperties.get_Strings(i));
            // A class property is skipped when it currently holds null or when OnTestClassProperty
            // rejects it.
            if (classProperty != null && TestClassProperty(classProperties.get_Strings(i), classProperty))
            {
              AChildren.AddObject(classProperties.get_Strings(i), classProperty);
            }
          }
        }
        finally
        {
          classProperties.Free();
        }
      }
    }
    
    /// <summary>
    /// Returns the object held by the named published property, or null when there is no type
    /// information, no such property, or the property is not of class kind.
    /// </summary>
    internal object GetClassProperty([In] string AName)
    {
      System.Type typeInfo;
      System.Reflection.MemberInfo propInfo;
      object Result = null;
      typeInfo = TObjectHelper.ClassInfo(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject));
      if (typeInfo != null)
      {
        propInfo = TypInfo.GetPropInfo(typeInfo, AName);
        if (propInfo != null && TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo)) == TTypeKind.tkClass)
        {
          Result = TypInfo.GetObjectProp(FStoredObject, propInfo, (ClassReference)null);
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Returns null when no OnGetComponentByName handler is assigned, which leaves by-name
    /// component properties unchanged in SetPropertyValue.
    /// </summary>
    internal Component GetComponentByName([In] string AName)
    {
      Component Result;
      if (FOnGetComponentByName != null)
      {
        Result = FOnGetComponentByName(AName);
      }
      else
      {
        Result = null;
      }
      return Result;
    }
    
    /// <summary>
    /// Names AObject, or the stored object itself when AObject is null.
    /// IcxStoredObject.GetObjectName wins, then a Component's Name, and anything else gets the
    /// fixed text Object.
    /// </summary>
    internal string GetObjectName(object AObject)
    {
      object namedObject;
      if (AObject != null)
      {
        namedObject = AObject;
      }
      else
      {
        namedObject = FStoredObject;
      }
      string Result;
      object supported;
      bool isStoredObject = SysUtils.Supports(namedObject, typeof(IcxStoredObject).TypeHandle, out supported);
      IcxStoredObject storedObject = supported as IcxStoredObject;
      if (isStoredObject)
      {
        Result = storedObject.GetObjectName();
      }
      else
      {
        if (namedObject is Component)
        {
          Result = TComponentHelper.get_Name((Component)namedObject);
        }
        else
        {
          Result = "Object";
        }
      }
      return Result;
    }
    
    /// <summary>
    /// An IcxStoredObject may fill the list itself; if its GetProperties returns false, all
    /// published non-method properties are added after whatever it added. Objects without the
    /// interface always use the published list.
    /// </summary>
    internal void GetProperties(TStrings AProperties)
    {
      object supported;
      bool isStoredObject = SysUtils.Supports(FStoredObject, typeof(IcxStoredObject).TypeHandle, out supported);
      IcxStoredObject storedObject = supported as IcxStoredObject;
      if (isStoredObject)
      {
        if (!storedObject.GetProperties(AProperties))
        {
          GetAllPublishedProperties(AProperties);
        }
      }
      else
      {
        GetAllPublishedProperties(AProperties);
      }
    }
    
    /// <summary>
    /// Reads one property as a variant, starting from Null so that InternalStoreTo skips anything
    /// not read. With type information the value is fetched per type kind. The IcxStoredObject
    /// fallback is used when UseInterfaceOnly applies, no type information or property is found,
    /// the kind is not handled, or a class property is not saved by name.
    /// </summary>
    [return: Variant]
    internal object GetPropertyValue(string AName)
    {
      NamedResult property;
      property.AName = AName;
      property.Result = Variants.Null();
      if (!GetUseInterfaceOnly())
      {
        System.Type typeInfo = TObjectHelper.ClassInfo(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject));
        if (typeInfo != null)
        {
          System.Reflection.MemberInfo propInfo = TypInfo.GetPropInfo(typeInfo, property.AName);
          if (propInfo != null)
          {
            object propertyObject;
            TTypeKind kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo));
            switch (kind)
            {
              case TTypeKind.tkInteger:
              case TTypeKind.tkChar:
              case TTypeKind.tkWChar:
                // Integer, char and wide char properties are all read as ordinals, matching how
                // SetPropertyValue writes them back.
                property.Result = VariantHelper.op_Implicit(TypInfo.GetOrdProp(FStoredObject, propInfo));
                break;
                
              case TTypeKind.tkEnumeration:
                property.Result = VariantHelper.op_Implicit(TypInfo.GetEnumProp(FStoredObject, propInfo));
                break;
                
              case TTypeKind.tkFloat:
                property.Result = VariantHelper.op_Implicit(TypInfo.GetFloatProp(FStoredObject, propInfo));
                break;
                
              case TTypeKind.tkString:
              case TTypeKind.tkLString:
                property.Result = VariantHelper.op_Implicit(TypInfo.GetStrProp(FStoredObject, propInfo));
                break;
                
              case TTypeKind.tkSet:
                property.Result = VariantHelper.op_Implicit(TypInfo.GetSetProp(FStoredObject, propInfo, true));
                break;
                
              case TTypeKind.tkClass:
                // In by-name mode only a Component value yields a result, its Name; a null or
                // non-component object leaves Null, so the property is not written.
                if (FSaveComponentPropertiesByName)
                {
                  propertyObject = TypInfo.GetObjectProp(FStoredObject, propInfo, (ClassReference)null);
                  if (propertyObject is Component)
                  {
                    property.Result = VariantHelper.op_Implicit(TComponentHelper.get_Name((Component)propertyObject));
                  }
                }
                else
                {
                  // Without by-name mode the class property is left to the stored object's
                  // interface; nested objects are otherwise saved as children through GetChildren.
                  ReadPropertyFromStoredObject(ref property, this);
                }
                break;
                
              case TTypeKind.tkWString:
                property.Result = VariantHelper.op_Implicit(TypInfo.GetWideStrProp(FStoredObject, propInfo));
                break;
                
              case TTypeKind.tkVariant:
                property.Result = TypInfo.GetVariantProp(FStoredObject, propInfo);
                break;
                
              case TTypeKind.tkInt64:
                property.Result = VariantHelper.op_Implicit(TypInfo.GetInt64Prop(FStoredObject, propInfo));
                break;
                
              default:
                ReadPropertyFromStoredObject(ref property, this);
                break;
            }
          }
          else
          {
            ReadPropertyFromStoredObject(ref property, this);
          }
        }
        else
        {
          ReadPropertyFromStoredObject(ref property, this);
        }
      }
      else
      {
        ReadPropertyFromStoredObject(ref property, this);
      }
      // Runs on every path, including values supplied by IcxStoredObject.
      ConvertBooleanVariantToText(ref property.Result);
      return property.Result;
    }
    
    /// <summary>
    /// An assigned OnGetStorageModes handler overrides FModes on every call; GetChildren and
    /// InternalRestoreFrom call this more than once per object, so the handler may be asked
    /// repeatedly.
    /// </summary>
    internal TcxStorageModes GetStorageModes()
    {
      TcxStorageModes Result;
      if (FOnGetStorageModes != null)
      {
        Result = FOnGetStorageModes();
      }
      else
      {
        Result = FModes;
      }
      return Result;
    }
    
    /// <summary>
    /// An assigned OnGetUseInterfaceOnly handler overrides FUseInterfaceOnly on every call.
    /// </summary>
    internal bool GetUseInterfaceOnly()
    {
      bool Result;
      if (FOnGetUseInterfaceOnly != null)
      {
        Result = FOnGetUseInterfaceOnly();
      }
      else
      {
        Result = FUseInterfaceOnly;
      }
      return Result;
    }
    
    /// <summary>
    /// Writes one restored variant into the named property. A Null value is ignored completely, so
    /// restoring never clears a property. Dispatch mirrors GetPropertyValue, with the same
    /// fallbacks to IcxStoredObject.SetPropertyValue.
    /// </summary>
    internal void SetPropertyValue(string AName, [Variant] object AValue)
    {
      NamedValue property;
      property.AValue = AValue;
      property.AName = AName;
      if (!Variants.VarIsNull(property.AValue))
      {
        if (!GetUseInterfaceOnly())
        {
          System.Type typeInfo = TObjectHelper.ClassInfo(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject));
          if (typeInfo != null)
          {
            System.Reflection.MemberInfo propInfo = TypInfo.GetPropInfo(typeInfo, property.AName);
            if (propInfo != null)
            {
              ClassReference propertyClass;
              long int64Value;
              Component component;
              TTypeKind kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo));
              switch (kind)
              {
                case TTypeKind.tkInteger:
                case TTypeKind.tkChar:
                case TTypeKind.tkWChar:
                  // The variant is converted with ToInteger for all three ordinal kinds.
                  TypInfo.SetOrdProp(FStoredObject, propInfo, VariantHelper.ToInteger(property.AValue));
                  break;
                  
                case TTypeKind.tkEnumeration:
                  // Enumerations and sets are written from the variant's string form produced by
                  // VarToStr.
                  TypInfo.SetEnumProp(FStoredObject, propInfo, Variants.VarToStr(property.AValue));
                  break;
                  
                case TTypeKind.tkFloat:
                  TypInfo.SetFloatProp(FStoredObject, propInfo, VariantHelper.ToDouble(property.AValue));
                  break;
                  
                case TTypeKind.tkString:
                case TTypeKind.tkLString:
                  TypInfo.SetStrProp(FStoredObject, property.AName, Variants.VarToStr(property.AValue));
                  break;
                  
                case TTypeKind.tkSet:
                  TypInfo.SetSetProp(FStoredObject, propInfo, Variants.VarToStr(property.AValue));
                  break;
                  
                case TTypeKind.tkClass:
                  if (FSaveComponentPropertiesByName)
                  {
                    // Only a variant whose VarType code is 8 is treated as a component name; any
                    // other value goes to the stored object's interface.
                    if (Variants.VarType(property.AValue) == 8)
                    {
                      propertyClass = TypInfo.GetObjectPropClass(FStoredObject, propInfo);
                      // The property's declared class must be Component or inherit from it; other
                      // class properties go to the stored object's interface.
                      if (object.Equals(propertyClass, Borland.Delphi.Units.System.__nd4cd7ea24a2e75b168225417(typeof(Component).TypeHandle)) || TObjectHelper.InheritsFrom(propertyClass, Borland.Delphi.Units.System.__nd4cd7ea24a2e75b168225417(typeof(Component).TypeHandle)))
                      {
                        component = GetComponentByName(Variants.VarToStr(property.AValue));
                        // If the name is not resolved, the property keeps its current value.
                        if (component != null)
                        {
                          TypInfo.SetObjectProp(FStoredObject, propInfo, component, true);
                        }
                      }
                      else
                      {
                        WritePropertyToStoredObject(ref property, this);
                      }
                    }
                    else
                    {
                      WritePropertyToStoredObject(ref property, this);
                    }
                  }
                  else
                  {
                    WritePropertyToStoredObject(ref property, this);
                  }
                  break;
                  
                case TTypeKind.tkWString:
                  TypInfo.SetWideStrProp(FStoredObject, propInfo, Variants.VarToStr(property.AValue));
                  break;
                  
                case TTypeKind.tkVariant:
                  TypInfo.SetVariantProp(FStoredObject, propInfo, property.AValue);
                  break;
                  
                case TTypeKind.tkInt64:
                  // Converted to a long before the setter is called.
                  int64Value = VariantHelper.ToInt64(property.AValue);
                  TypInfo.SetInt64Prop(FStoredObject, propInfo, int64Value);
                  break;
                  
                default:
                  WritePropertyToStoredObject(ref property, this);
                  break;
              }
            }
            else
            {
              WritePropertyToStoredObject(ref property, this);
            }
          }
          else
          {
            WritePropertyToStoredObject(ref property, this);
          }
        }
        else
        {
          WritePropertyToStoredObject(ref property, this);
        }
      }
    }
    
    /// <summary>
    /// Without a handler, every non-null class property counts as a child.
    /// </summary>
    internal bool TestClassProperty([In] string AName, object AObject)
    {
      bool Result;
      if (FOnTestClassProperty != null)
      {
        Result = FOnTestClassProperty(AName, AObject);
      }
      else
      {
        Result = true;
      }
      return Result;
    }
    
    /// <summary>
    /// Restores the stored object and, recursively, its children from AReader. The full name is
    /// built first, then property names are read and each non-null value applied. Next, stored
    /// child names are matched against the live children, each match or newly created child is
    /// restored by its own child storage, and finally live children absent from storage may be
    /// deleted.
    /// </summary>
    protected internal virtual void InternalRestoreFrom(TcxCustomReader AReader, [In] [DefaultParameterValue("")] string ADefaultObjectName)
    {
      TcxStorage childStorage;
      TStringList children;
      int childIndex;
      TStringList propertyNames = new TStringList();
      TStringList childNames = new TStringList();
      TStringList childClassNames = new TStringList();
      string fullObjectName;
      object propertyValue, child;
      string childName = default;
      try
      {
        string objectName;
        // A name supplied by the parent, the child's list name, wins over GetObjectName; the
        // public entry points pass an empty string.
        if (!string.IsNullOrEmpty(ADefaultObjectName))
        {
          objectName = ADefaultObjectName;
        }
        else
        {
          objectName = GetObjectName(null);
        }
        if (!string.IsNullOrEmpty(FNamePrefix))
        {
          objectName = FNamePrefix + "." + objectName;
        }
        // Example: FNamePrefix Main and object name Grid give Main.Grid, and a child named Column1
        // under it is then looked up as Main.Grid/Column1.
        fullObjectName = FObjectNamePrefix + objectName;
        AReader.ReadProperties(fullObjectName, TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject)), propertyNames);
        int lastPropertyIndex = propertyNames.Count - 1;
        for (int i = 0; i <= lastPropertyIndex; i++)
        {
          // Empty property names are skipped, and a Null value read back is not applied.
          if (!string.IsNullOrEmpty(propertyNames.get_Strings(i)))
          {
            propertyValue = AReader.ReadProperty(fullObjectName, TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject)), propertyNames.get_Strings(i));
            if (!Variants.VarIsNull(propertyValue))
            {
              SetPropertyValue(propertyNames.get_Strings(i), propertyValue);
            }
          }
        }
        AReader.ReadChildren(fullObjectName, TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject)), childNames, childClassNames);
        children = new TStringList();
        try
        {
          GetChildren(children);
          // Names must be filled in before matching, because IndexOf compares stored names against
          // these strings.
          CreateChildrenNames(children);
          int lastChildIndex = childNames.Count - 1;
          for (int i = 0; i <= lastChildIndex; i++)
          {
            childIndex = children.IndexOf(childNames.get_Strings(i));
            if (childIndex >= 0)
            {
              child = children.get_Objects(childIndex);
              childName = children.get_Strings(childIndex);
              // Removing the match lets a duplicate stored name pair with the next live child of
              // that name, and leaves only live children that have no stored entry.
              children.Delete(childIndex);
            }
            else
            {
              // A stored child with no live counterpart is created only in smChildrenCreating
              // mode; a null result from CreateChild means nothing is restored for it.
              if ((GetStorageModes() & TcxStorageModes.smChildrenCreating) != 0)
              {
                child = CreateChild(childNames.get_Strings(i), childClassNames.get_Strings(i));
                childName = childNames.get_Strings(i);
              }
              else
              {
                child = null;
              }
            }
            if (child != null)
            {
              // The child storage gets this object's full name plus a slash as its path prefix, an
              // empty name prefix, the two handlers, FModes and the by-name flag. It receives
              // neither OnGetStorageModes nor the interface-only settings, so its modes come from
              // the copied FModes.
              childStorage = new TcxStorage("");
              childStorage.FObjectNamePrefix = fullObjectName + "/";
              childStorage.FNamePrefix = "";
              childStorage.FStoredObject = child;
              childStorage.set_OnTestClassProperty(FOnTestClassProperty);
              childStorage.set_OnGetComponentByName(FOnGetComponentByName);
              childStorage.FModes = Modes;
              childStorage.SaveComponentPropertiesByName = FSaveComponentPropertiesByName;
              try
              {
                // childName was set in this iteration on both paths that give a non-null child, so
                // it names this child.
                childStorage.InternalRestoreFrom(AReader, childName);
              }
              finally
              {
                childStorage.Free();
              }
            }
          }
          // Entries still in the list are live children with no stored data; they are deleted only
          // in smChildrenDeleting mode.
          if ((GetStorageModes() & TcxStorageModes.smChildrenDeleting) != 0 && children.Count > 0)
          {
            int lastRemainingIndex = children.Count - 1;
            for (int i = 0; i <= lastRemainingIndex; i++)
            {
              DeleteChild(children.get_Strings(i), children.get_Objects(i));
            }
          }
        }
        finally
        {
          children.Free();
        }
      }
      finally
      {
        // All three lists are freed even if the reader throws.
        propertyNames.Free();
        childNames.Free();
        childClassNames.Free();
      }
    }
    
    /// <summary>
    /// Writes the stored object between BeginWriteObject and EndWriteObject under the same full
    /// name InternalRestoreFrom reads. Properties come first, skipping Null values. Then every
    /// child from GetChildren is written through its own child storage, so child objects appear
    /// nested inside the parent's begin and end calls.
    /// </summary>
    protected internal virtual void InternalStoreTo(TcxCustomWriter AWriter, [In] [DefaultParameterValue("")] string ADefaultObjectName)
    {
      TcxStorage childStorage;
      TStringList children;
      TStringList propertyNames = new TStringList();
      try
      {
        string fullObjectName, objectName;
        if (!string.IsNullOrEmpty(ADefaultObjectName))
        {
          objectName = ADefaultObjectName;
        }
        else
        {
          objectName = GetObjectName(null);
        }
        if (!string.IsNullOrEmpty(FNamePrefix))
        {
          objectName = FNamePrefix + "." + objectName;
        }
        fullObjectName = FObjectNamePrefix + objectName;
        AWriter.BeginWriteObject(fullObjectName, TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject)));
        GetProperties(propertyNames);
        object propertyValue;
        int lastPropertyIndex = propertyNames.Count - 1;
        for (int i = 0; i <= lastPropertyIndex; i++)
        {
          // Each value comes from GetPropertyValue, so booleans arrive as text and unread
          // properties as Null.
          propertyValue = GetPropertyValue(propertyNames.get_Strings(i));
          if (!Variants.VarIsNull(propertyValue))
          {
            AWriter.WriteProperty(fullObjectName, TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject)), propertyNames.get_Strings(i), propertyValue);
          }
        }
        children = new TStringList();
        try
        {
          GetChildren(children);
          int lastChildIndex = children.Count - 1;
          for (int i = 0; i <= lastChildIndex; i++)
          {
            // Child setup mirrors InternalRestoreFrom so that stored paths match on restore; the
            // list entry is passed as the child's name.
            childStorage = new TcxStorage("");
            childStorage.FObjectNamePrefix = fullObjectName + "/";
            childStorage.FNamePrefix = "";
            childStorage.FStoredObject = children.get_Objects(i);
            childStorage.set_OnTestClassProperty(FOnTestClassProperty);
            childStorage.set_OnGetComponentByName(FOnGetComponentByName);
            childStorage.Modes = Modes;
            childStorage.SaveComponentPropertiesByName = FSaveComponentPropertiesByName;
            try
            {
              childStorage.InternalStoreTo(AWriter, children.get_Strings(i));
            }
            finally
            {
              childStorage.Free();
            }
          }
        }
        finally
        {
          children.Free();
        }
        // Ends the object only after all children are written; if anything throws before this,
        // EndWriteObject is not called for this object.
        AWriter.EndWriteObject(fullObjectName, TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(FStoredObject)));
      }
      finally
      {
        propertyNames.Free();
      }
    }
    
    /// <summary>
    /// Only sets the target object; each entry point calls it before reading or writing.
    /// </summary>
    protected internal void SetStoredObject(object AObject)
    {
      FStoredObject = AObject;
    }
    
    /// <summary>
    /// Storage addressed by name; FStream stays null, so the stream entry points do nothing.
    /// </summary>
    public TcxStorage([In] string @AStorageName) : base()
    {
      FStorageName = AStorageName;
      FReCreate = true;
    }
    
    /// <summary>
    /// Storage backed by a stream; FStorageName stays null and is still passed to the stream reader
    /// and writer.
    /// </summary>
    public TcxStorage(TStream @AStream) : base()
    {
      FStream = AStream;
      FReCreate = true;
    }
    
    /// <summary>
    /// Creates a reader through the factory from FStorageName, restores the whole tree, and frees
    /// the reader even on failure.
    /// </summary>
    public virtual void RestoreFrom(object AObject, TcxCustomReader.CustomReaderFactory AReaderClass)
    {
      SetStoredObject(AObject);
      TcxCustomReader reader = AReaderClass.CreateInstance(FStorageName) as TcxCustomReader;
      try
      {
        InternalRestoreFrom(reader, "");
      }
      finally
      {
        reader.Free();
      }
    }
    
    /// <summary>
    /// Does nothing for a null reader. A TcxStreamReader has its data loaded with Read before the
    /// tree is restored. The reader is not freed here, so the caller keeps ownership.
    /// </summary>
    public virtual void RestoreWithExistingReader(object AObject, TcxCustomReader AReader)
    {
      if (AReader != null)
      {
        SetStoredObject(AObject);
        if (AReader is TcxStreamReader)
        {
          ((TcxStreamReader)AReader).Read();
        }
        InternalRestoreFrom(AReader, "");
      }
    }
    
    /// <summary>
    /// Silently does nothing when the file named by FStorageName does not exist.
    /// </summary>
    public void RestoreFromIni(object AObject)
    {
      if (SysUtils.FileExists(FStorageName))
      {
        RestoreFrom(AObject, TcxIniFileReader.IniFileReaderFactory.ReadFrom);
      }
    }
    
    public void RestoreFromRegistry(object AObject)
    {
      RestoreFrom(AObject, TcxRegistryReader.RegistryReaderFactory.ReadFrom);
    }
    
    /// <summary>
    /// Returns before setting FStoredObject when there is no stream or its size is zero. Otherwise
    /// the reader is attached to FStream and Read runs before InternalRestoreFrom walks the data.
    /// </summary>
    public void RestoreFromStream(object AObject)
    {
      if (FStream == null || FStream.Size == 0)
      {
        return;
      }
      SetStoredObject(AObject);
      TcxStreamReader reader = new TcxStreamReader(FStorageName);
      reader.SetStream(FStream);
      try
      {
        reader.Read();
        InternalRestoreFrom(reader, "");
      }
      finally
      {
        reader.Free();
      }
    }
    
    /// <summary>
    /// ReCreate is passed to the writer factory along with the storage name; the writer is freed
    /// even if storing fails.
    /// </summary>
    public virtual void StoreTo(object AObject, TcxCustomWriter.CustomWriterFactory AWriterClass)
    {
      SetStoredObject(AObject);
      TcxCustomWriter writer = AWriterClass.CreateInstance(FStorageName, ReCreate) as TcxCustomWriter;
      try
      {
        InternalStoreTo(writer, "");
      }
      finally
      {
        writer.Free();
      }
    }
    
    /// <summary>
    /// A null writer means nothing happens. For a TcxStreamWriter, Write runs only after
    /// InternalStoreTo has collected the whole tree; the writer is not freed here.
    /// </summary>
    public virtual void StoreWithExistingWriter(object AObject, TcxCustomWriter AWriter)
    {
      if (AWriter != null)
      {
        SetStoredObject(AObject);
        InternalStoreTo(AWriter, "");
        if (AWriter is TcxStreamWriter)
        {
          ((TcxStreamWriter)AWriter).Write();
        }
      }
    }
    
    public void StoreToIni(object AObject)
    {
      StoreTo(AObject, TcxIniFileWriter.IniFileWriterFactory.WriteTo);
    }
    
    public void StoreToRegistry(object AObject)
    {
      StoreTo(AObject, TcxRegistryWriter.RegistryWriterFactory.WriteTo);
    }
    
    /// <summary>
    /// Nothing is written when FStream is null. Unlike StoreTo, the writer is created with true
    /// rather than ReCreate, and Write runs after the whole tree is collected.
    /// </summary>
    public void StoreToStream(object AObject)
    {
      if (FStream != null)
      {
        SetStoredObject(AObject);
        TcxStreamWriter writer = new TcxStreamWriter(FStorageName, true);
        writer.SetStream(FStream);
        try
        {
          InternalStoreTo(writer, "");
          writer.Write();
        }
        finally
        {
          writer.Free();
        }
      }
    }
    
    /// <summary>
    /// Affects only the storage it is set on; child storages start with an empty prefix.
    /// </summary>
    [Browsable(false)]
    public string NamePrefix
    {
      get
      {
        string @Result = FNamePrefix;
        return @Result;
      }
      set
      {
        FNamePrefix = value;
      }
    }
    
    /// <summary>
    /// Child storage setup reads this value; an OnGetStorageModes handler does not change it.
    /// </summary>
    [Browsable(false)]
    public TcxStorageModes Modes
    {
      get
      {
        TcxStorageModes @Result = FModes;
        return @Result;
      }
      set
      {
        FModes = value;
      }
    }
    
    /// <summary>
    /// Read by StoreTo when the writer is created.
    /// </summary>
    [Browsable(false)]
    public bool ReCreate
    {
      get
      {
        bool @Result = FReCreate;
        return @Result;
      }
      set
      {
        FReCreate = value;
      }
    }
    
    /// <summary>
    /// Copied into each child storage, so the setting covers the whole tree.
    /// </summary>
    [Browsable(false)]
    public bool SaveComponentPropertiesByName
    {
      get
      {
        bool @Result = FSaveComponentPropertiesByName;
        return @Result;
      }
      set
      {
        FSaveComponentPropertiesByName = value;
      }
    }
    
    /// <summary>
    /// Read-only; the entry points set it through SetStoredObject.
    /// </summary>
    [Browsable(false)]
    public object StoredObject
    {
      get
      {
        object @Result = FStoredObject;
        return @Result;
      }
    }
    
    /// <summary>
    /// Changing it affects only readers and writers created afterwards.
    /// </summary>
    [Browsable(false)]
    public string StorageName
    {
      get
      {
        string @Result = FStorageName;
        return @Result;
      }
      set
      {
        FStorageName = value;
      }
    }
    
    /// <summary>
    /// Ignored while an OnGetUseInterfaceOnly handler is assigned.
    /// </summary>
    [Browsable(false)]
    public bool UseInterfaceOnly
    {
      get
      {
        bool @Result = FUseInterfaceOnly;
        return @Result;
      }
      set
      {
        FUseInterfaceOnly = value;
      }
    }
    
    /// <summary>
    /// Synchronized instance methods lock on the storage object itself, so the getter and setter do
    /// not interleave.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TcxGetComponentByNameEvent get_OnGetComponentByName()
    {
      TcxGetComponentByNameEvent @Result = FOnGetComponentByName;
      return @Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetComponentByName(TcxGetComponentByNameEvent Value)
    {
      FOnGetComponentByName = Value;
    }
    
    /// <summary>
    /// Single-handler event: add replaces any existing handler instead of combining, and remove
    /// clears it only when the same delegate is passed.
    /// </summary>
    [Browsable(false)]
    public event TcxGetComponentByNameEvent OnGetComponentByName
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnGetComponentByName(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FOnGetComponentByName == value)
        {
          set_OnGetComponentByName(null);
        }
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TcxGetStorageModesEvent get_OnGetStorageModes()
    {
      TcxGetStorageModesEvent @Result = FOnGetStorageModes;
      return @Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetStorageModes(TcxGetStorageModesEvent Value)
    {
      FOnGetStorageModes = Value;
    }
    
    /// <summary>
    /// Same single-handler rule: adding replaces, removing clears only on the same delegate.
    /// </summary>
    [Browsable(false)]
    public event TcxGetStorageModesEvent OnGetStorageModes
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnGetStorageModes(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FOnGetStorageModes == value)
        {
          set_OnGetStorageModes(null);
        }
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TcxGetUseInterfaceOnlyEvent get_OnGetUseInterfaceOnly()
    {
      TcxGetUseInterfaceOnlyEvent @Result = FOnGetUseInterfaceOnly;
      return @Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetUseInterfaceOnly(TcxGetUseInterfaceOnlyEvent Value)
    {
      FOnGetUseInterfaceOnly = Value;
    }
    
    /// <summary>
    /// Same single-handler rule: adding replaces, removing clears only on the same delegate.
    /// </summary>
    [Browsable(false)]
    public event TcxGetUseInterfaceOnlyEvent OnGetUseInterfaceOnly
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnGetUseInterfaceOnly(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FOnGetUseInterfaceOnly == value)
        {
          set_OnGetUseInterfaceOnly(null);
        }
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TcxTestClassPropertyEvent get_OnTestClassProperty()
    {
      TcxTestClassPropertyEvent @Result = FOnTestClassProperty;
      return @Result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTestClassProperty(TcxTestClassPropertyEvent Value)
    {
      FOnTestClassProperty = Value;
    }
    
    /// <summary>
    /// Same single-handler rule: adding replaces, removing clears only on the same delegate.
    /// </summary>
    [Browsable(false)]
    public event TcxTestClassPropertyEvent OnTestClassProperty
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnTestClassProperty(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FOnTestClassProperty == value)
        {
          set_OnTestClassProperty(null);
        }
      }
    }
    
    /// <summary>
    /// Releases the storage through TObjectHelper; InternalStoreTo and InternalRestoreFrom call it
    /// on each child storage in a finally block.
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
    
    /// <summary>
    /// The static class helpers take StorageClassReference as Self and forward to TObjectHelper.
    /// </summary>
    public static string ClassName(StorageClassReference Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(StorageClassReference Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(StorageClassReference Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static System.Type ClassInfo(StorageClassReference Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(StorageClassReference Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static System.Reflection.MemberInfo MethodAddress(StorageClassReference Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(StorageClassReference Self, System.Reflection.MemberInfo ACode)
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
    
    /// <summary>
    /// Runs the static initializer of cxStorage.Units.cxStorage before TcxStorage is first used.
    /// </summary>
    static TcxStorage()
    {
      RuntimeHelpers.RunClassConstructor(typeof(cxStorage.Units.cxStorage).TypeHandle);
    }
    
    /// <summary>
    /// Leaves FReCreate false and both the storage name and the stream unset.
    /// </summary>
    public TcxStorage() : base()
    {
    }
    
    /// <summary>
    /// Leaves property.Result unchanged when the stored object lacks IcxStoredObject, so the Null
    /// set by GetPropertyValue then stands.
    /// </summary>
    private static void ReadPropertyFromStoredObject([In] ref NamedResult property, [In] TcxStorage Self)
    {
      object supported;
      bool isStoredObject = SysUtils.Supports(Self.FStoredObject, typeof(IcxStoredObject).TypeHandle, out supported);
      IcxStoredObject storedObject = supported as IcxStoredObject;
      if (isStoredObject)
      {
        storedObject.GetPropertyValue(property.AName, ref property.Result);
      }
    }
    
    /// <summary>
    /// Only a variant whose VarType code is 11 is rewritten, to the text True or False according to
    /// ToBoolean; any other variant passes through unchanged.
    /// </summary>
    private static void ConvertBooleanVariantToText([Variant] ref object AValue)
    {
      if (Variants.VarType(AValue) == 11)
      {
        if (VariantHelper.ToBoolean(AValue))
        {
          AValue = VariantHelper.op_Implicit("True");
        }
        else
        {
          AValue = VariantHelper.op_Implicit("False");
        }
      }
    }
    
    /// <summary>
    /// Does nothing when the stored object lacks IcxStoredObject, so the value is dropped.
    /// </summary>
    private static void WritePropertyToStoredObject([In] ref NamedValue property, [In] TcxStorage Self)
    {
      object supported;
      bool isStoredObject = SysUtils.Supports(Self.FStoredObject, typeof(IcxStoredObject).TypeHandle, out supported);
      IcxStoredObject storedObject = supported as IcxStoredObject;
      if (isStoredObject)
      {
        storedObject.SetPropertyValue(property.AName, property.AValue);
      }
    }
  }
}
