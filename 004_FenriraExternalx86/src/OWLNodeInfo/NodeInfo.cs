/*
 * Defines a two-level node model: a base class holds an integer level, and two subclasses fix that
 * level in their constructors and add plain string properties. ChildNodeInfo sets level 0 and
 * ParentNodeInfo sets level 1, so callers can tell the two kinds apart by NodeLevel as well as by
 * type. All data is stored as strings, and every setter stores its value as given, with no parsing
 * or checks.
 */
using System;

namespace OWLNodeInfo {
    /// <summary>
    /// A NodeInfo created directly keeps level -1, which neither subclass uses.
    /// </summary>
    public class NodeInfo {
        public int NodeLevel {
            get {
                return _NodeLevel;
            }
            set {
                _NodeLevel = value;
            }
        }

        /// <summary>
        /// Field initializers run before any constructor body, so this -1 is always replaced when a
        /// subclass constructor assigns NodeLevel.
        /// </summary>
        private int _NodeLevel = -1;
    }

    public class ChildNodeInfo:NodeInfo {
        public ChildNodeInfo():base(){
            // The base constructor has already run, so this overwrites the initial -1 with 0.
            NodeLevel = 0;
        }

        /// <summary>
        /// 集落の総世帯数
        /// </summary>
        public string Shouhan{
            get {
                return _Shouhan;
            }
            set {
                _Shouhan = value;
            }
        }

        /// <summary>
        /// 集落の住民数
        /// </summary>
        public string Jyushu
        {
            get {
                return _Jyushu;
            }
            set {
                _Jyushu = value;
            }
        }

        /// <summary>
        /// 集落の面積
        /// </summary>
        public string Area
        {
            get {
                return _Area;
            }
            set {
                _Area = value;
            }
        }

        /// <summary>
        /// 世帯あたりの平均住人数
        /// </summary>
        public string AveJyuko
        {
            get {
                return _AveJyuko;
            }
            set {
                _AveJyuko = value;
            }
        }

        /// <summary>
        /// 1世帯あたりの居住地域の面積
        /// </summary>
        public string RyuokuCount
        {
            get {
                return _RyuokuCount;
            }
            set {
                _RyuokuCount = value;
            }
        }

        /// <summary>
        /// 空き家（居住地域内）
        /// </summary>
        public string Zaiseki {
            get {
                return _Zaiseki;
            }
            set {
                _Zaiseki = value;
            }
        }

        /// <summary>
        /// Every field starts as an empty string, so a getter returns "" rather than null until a
        /// caller assigns null.
        /// </summary>
        private string _Shouhan = String.Empty;
        private string _Jyushu = String.Empty;
        private string _Area = String.Empty;
        private string _AveJyuko = String.Empty;
        private string _RyuokuCount = String.Empty;
        private string _Zaiseki = String.Empty;
    }

    public class ParentNodeInfo : NodeInfo {
        public ParentNodeInfo()
            : base() {
                // Level 1 tells a parent apart from a child, which gets level 0.
                NodeLevel = 1;
        }

        /// <summary>
        /// 燐畔
        /// </summary>
        public string Rinpan {
            get {
                return _Rinpan;
            }
            set {
                _Rinpan = value;
            }
        }

        /// <summary>
        /// 都道府県
        /// </summary>
        public string Prefecture {
            get {
                return _Prefecture;
            }
            set {
                _Prefecture = value;
            }
        }

        /// <summary>
        /// 市町村
        /// </summary>
        public string City
        {
            get {
                return _City;
            }
            set {
                _City = value;
            }
        }

        /// <summary>
        /// Like the child fields, these start empty, so an unset property reads as "".
        /// </summary>
        private string _Rinpan = String.Empty;
        private string _Prefecture = String.Empty;
        private string _City = String.Empty;
    }
}
