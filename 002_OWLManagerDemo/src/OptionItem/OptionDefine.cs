/*
 * Describes an option-definition XML document as a tree of serializable classes: the root
 * OptionDefine holds Options elements (OptionsModel), each holding Items elements
 * (OptionItemsModel), each holding Item elements (OptionItemModel). XmlSerializer fills every
 * level through the public properties, mapping element and attribute names to them. Every item
 * setting, numeric or flag-like ones included, is kept as the raw attribute string with no parsing
 * or validation here. Name lookups at the Options and Items levels search their list in order and
 * return the first match or null.
 */
using static OWLManager.UT.RoleManager;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OWLManager.OptionItem
{
    /// <summary>
    /// optionsマップ
    /// </summary>
    [XmlRoot("OptionDefine")]
    public class OptionDefine
    {
        /// <summary>
        /// optionsマップ
        /// </summary>
        List<OptionsModel> m_OptionsList;

        /// <summary>
        /// optionsマップ
        /// </summary>
        [XmlElement("Options")]
        public List<OptionsModel> OptionsList
        {
            // Nothing in this class creates the list, so on a plain new OptionDefine it stays null
            // until a setter or deserialization assigns it.
            get { return m_OptionsList; }
            set { m_OptionsList = value; }
        }

        /// <summary>
        /// クラスメソッド:
        /// 引数に指定された名前のoptionエレメントを返す。
        /// 指定されたoptionが存在しない場合、nullを返す。
        /// </summary>
        /// <param name="optionName">optionの名前</param>
        public OptionsModel GetOptionsModel(string optionName) {
            // List.Find returns the first element whose OptionName equals optionName by
            // case-sensitive ordinal comparison. If two Options share a name, the later one is
            // unreachable here. A null optionName matches an entry whose optionName attribute was
            // absent. The lookup needs m_OptionsList to be non-null; on a never-loaded instance
            // Find is called on null and throws.
            return m_OptionsList.Find(delegate(OptionsModel optionsModel) {
                return
                        optionsModel.OptionName == optionName;
                });
        }
    }

    /// <summary>
    /// itemsマップ
    /// </summary>
    public class OptionItemsModel
    {
        #region フィールド

        /// <summary>
        /// itemマップ
        /// </summary>
        List<OptionItemModel> m_OptionItemList;

        /// <summary>
        /// list名称
        /// </summary>
        String m_ListName;

        /// <summary>
        /// エイリアス
        /// </summary>
        String m_Alias;
        #endregion

        #region プロパティ

        /// <summary>
        /// itemマップ
        /// </summary>
        [XmlElement("Item")]
        public List<OptionItemModel> OptionItems
        {
            // Serialized as repeated Item child elements directly under Items, without a wrapping
            // list element, because of XmlElement.
            get { return m_OptionItemList; }
            set { m_OptionItemList = value; }
        }

        /// <summary>
        /// list名称
        /// </summary>
        [XmlAttribute("listName")]
        public String ListName
        {
            // Key that OptionsModel.GetItemsModel compares against, exactly and case-sensitively.
            get { return m_ListName; }
            set { m_ListName = value; }
        }

        /// <summary>
        /// エイリアス
        /// </summary>
        [XmlAttribute("alias")]
        public String Alias
        {
            get { return m_Alias; }
            set { m_Alias = value; }
        }

        #endregion
    }

    /// <summary>
    /// itemマップ
    /// </summary>
    public class OptionItemModel
    {
        #region フィールド

        /// <summary>
        /// 項目名称
        /// </summary>
        String m_ItemName;

        /// <summary>
        /// エイリアス
        /// </summary>
        String m_Alias;

        /// <summary>
        /// データ型
        /// </summary>
        String m_DataType;

        /// <summary>
        /// コントロール種別
        /// </summary>
        String m_ControlType;

        /// <summary>
        /// 規定値
        /// </summary>
        String m_DefaultValue;

        /// <summary>
        /// 文字列型の場合、入力可能バイト数
        /// </summary>
        String m_MaxLength;

        /// <summary>
        /// 1=Not null, 0=Null
        /// </summary>
        String m_NotNull;

        /// <summary>
        /// 1=ReadOnly, 0=入力可能
        /// </summary>
        String m_ReadOnly;

        /// <summary>
        /// 入力可能範囲・最小値
        /// </summary>
        String m_MinValue;

        /// <summary>
        /// 入力可能範囲・最大値
        /// </summary>
        String m_MaxValue;

        /// <summary>
        /// 活躍作成用ファイルにて使用する場合、対応させるテーブルフィールド名
        /// </summary>
        String m_ForKatuyakuMode;

        /// <summary>
        /// 設定項目を反映させる場所
        /// </summary>
        String m_Reflect;

        /// <summary>
        /// Raw text of the hidden attribute. As with the other fields, no conversion to bool is
        /// done, so any string read from the XML is stored as is.
        /// </summary>
        String m_Hidden;

        #endregion

        #region プロパティ

        /// <summary>
        /// 項目名称
        /// </summary>
        [XmlAttribute("itemName")]
        public String Name
        {
            // The property name differs from the XML attribute it maps to: Name reads and writes
            // itemName.
            get { return m_ItemName; }
            set { m_ItemName = value; }
        }

        /// <summary>
        /// エイリアス
        /// </summary>
        [XmlAttribute("alias")]
        public String Description
        {
            // Description is backed by the alias attribute, not by a separate description
            // attribute.
            get { return m_Alias; }
            set { m_Alias = value; }
        }

        /// <summary>
        /// データ型
        /// </summary>
        [XmlAttribute("dataType")]
        public String DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }

        /// <summary>
        /// コントロール種別
        /// </summary>
        [XmlAttribute("controlType")]
        public String Format
        {
            // Format carries the controlType attribute, so code that reads Format gets the control
            // type string.
            get { return m_ControlType; }
            set { m_ControlType = value; }
        }

        /// <summary>
        /// 規定値
        /// </summary>
        [XmlAttribute("defaultValue")]
        public String DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }

        /// <summary>
        /// 文字列型の場合、入力可能バイト数
        /// </summary>
        [XmlAttribute("maxLength")]
        public String MaxLength
        {
            // Kept as a string. A caller that needs a number must parse it itself and handle a
            // missing or non-numeric value.
            get { return m_MaxLength; }
            set { m_MaxLength = value; }
        }

        /// <summary>
        /// 1=Not null, 0=Null
        /// </summary>
        [XmlAttribute("notNull")]
        public String NotNull
        {
            // The 1/0 convention is documented only; any other value, or null when the attribute
            // is missing, passes through unchanged.
            get { return m_NotNull; }
            set { m_NotNull = value; }
        }

        /// <summary>
        /// 1=ReadOnly, 0=入力可能
        /// </summary>
        [XmlAttribute("readOnly")]
        public String ReadOnly
        {
            get { return m_ReadOnly; }
            set { m_ReadOnly = value; }
        }

        /// <summary>
        /// 入力可能範囲・最小値
        /// </summary>
        [XmlAttribute("minValue")]
        public String MinValue
        {
            // MinValue and MaxValue are unrelated strings here, with no check that min is at most
            // max or that either is numeric.
            get { return m_MinValue; }
            set { m_MinValue = value; }
        }

        /// <summary>
        /// 入力可能範囲・最大値
        /// </summary>
        [XmlAttribute("maxValue")]
        public String MaxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; }
        }

        /// <summary>
        /// 活躍作成用ファイルにて使用する場合、対応させるテーブルフィールド名
        /// </summary>
        [XmlAttribute("forKatuyakuMode")]
        public String ForKatuyakuMode
        {
            get { return m_ForKatuyakuMode; }
            set { m_ForKatuyakuMode = value; }
        }

        /// <summary>
        /// 設定項目を反映させる場所
        /// </summary>
        [XmlAttribute("reflect")]
        public String Reflect
        {
            get { return m_Reflect; }
            set { m_Reflect = value; }
        }

        /// <summary>
        /// 一覧に表示しない項目かどうか（"true"/"false"）
        /// </summary>
        [XmlAttribute("hidden")]
        public String Hidden
        {
            // Null when the hidden attribute is absent, so callers must treat null as well as
            // "true" and "false".
            get { return m_Hidden; }
            set { m_Hidden = value; }
        }

        #endregion
    }
    /// <summary>
    /// optionマップ
    /// </summary>
    public class OptionsModel
    {
        #region フィールド

        /// <summary>
        /// itemsマップ
        /// </summary>
        List<OptionItemsModel> m_OptionItemsList;

        /// <summary>
        /// option名称
        /// </summary>
        String m_OptionName;

        /// <summary>
        /// エイリアス
        /// </summary>
        String m_Alias;

        #endregion

        #region プロパティ

        /// <summary>
        /// itemsマップ
        /// </summary>
        [XmlElement("Items")]
        public List<OptionItemsModel> OptionItemsList
        {
            // Serialized as repeated Items child elements of Options, without a wrapping element.
            get { return m_OptionItemsList; }
            set { m_OptionItemsList = value; }
        }

        /// <summary>
        /// option名称
        /// </summary>
        [XmlAttribute("optionName")]
        public String OptionName
        {
            get { return m_OptionName; }
            set { m_OptionName = value; }
        }

        /// <summary>
        /// エイリアス
        /// </summary>
        [XmlAttribute("alias")]
        public String Alias
        {
            get { return m_Alias; }
            set { m_Alias = value; }
        }

        #endregion

        /// <summary>
        /// インスタンスメソッド:
        /// 引数に指定された名前のitemsエレメントを返す。
        /// 指定されたitemsが存在しない場合、nullを返す。
        /// </summary>
        /// <param name="listName">itemsの名前</param>
        public OptionItemsModel GetItemsModel(string listName)
        {
            // Works the same way as OptionDefine.GetOptionsModel at this level. It returns the
            // first Items whose listName matches exactly, or null. It needs m_OptionItemsList to
            // be set, and a null listName matches an Items element without the attribute.
            return m_OptionItemsList.Find(delegate(OptionItemsModel itemsModel)
            {
                return
                        itemsModel.ListName == listName;
            });
        }

    }
}
