/*
 * Holds drawing settings for lines, contours and the background, which XmlSerializer reads and
 * writes under the root element Parameters. Each public property wraps a private field, and its
 * XmlElement attribute fixes the element name in the file. Renaming a property is harmless, but
 * changing an attribute name breaks existing settings files. Line styles are grouped in
 * LineProperty objects that appear as nested elements, and colours and the stipple pattern are
 * kept as strings.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

using Owl.Walker;

namespace Owl.Walker.DrawParameters
{
	/// <summary>
	/// 線データクラス。
	/// </summary>
	[XmlRoot("Parameters")]
	public class LineParameters
	{
		/// <summary>
		/// 調査範囲　線
		/// </summary>
		[XmlElement("ChosaAreaLineProperty")]
		public LineProperty ChosaAreaLineProperty
		{
			// Serialized as a nested element holding the LineProperty fields.
			get
			{
				return this.chosaAreaLineProperty;
			}
			set
			{
				this.chosaAreaLineProperty = value;
			}
		}
		/// <summary>
		/// Stays null when the settings file lacks this element.
		/// </summary>
		private LineProperty chosaAreaLineProperty;

		/// <summary>
		/// 地面　コンター補助線
		/// </summary>
		[XmlElement("GroundLineProperty")]
		public LineProperty GroundLineProperty
		{
			get
			{
				return this.groundLineProperty;
			}
			set
			{
				this.groundLineProperty = value;
			}
		}
		private LineProperty groundLineProperty;

		/// <summary>
		/// 等高線
		/// </summary>
		[XmlElement("ContourLineProperty")]
		public LineProperty ContourLineProperty
		{
			get
			{
				return this.contourLineProperty;
			}
			set
			{
				this.contourLineProperty = value;
			}
		}
		private LineProperty contourLineProperty;

		/// <summary>
		/// 等高線計算無視距離
		/// </summary>
		[XmlElement("ContourIgnoredLength")]
		public float ContourIgnoredLength
		{
			get
			{
				return this.contourIgnoredLength;
			}
			set
			{
				this.contourIgnoredLength = value;
			}
		}
		private float contourIgnoredLength;

		/// <summary>
		/// PCDにおける分割数 (20... 20分割)
		/// </summary>
		[XmlElement("PCD_DivisionNumber")]
		public int PCD_DivisionNumber
		{
			// The element name PCD_DivisionNumber differs from the backing field divisionNumber;
			// only the attribute decides the XML name.
			get
			{
				return this.divisionNumber;
			}
			set
			{
				this.divisionNumber = value;
			}
		}
		/// <summary>
		/// Defaults to 0 when the element is absent.
		/// </summary>
		private int divisionNumber;

		/// <summary>
		/// 疎密　線
		/// </summary>
		[XmlElement("HosoriLineLineWidth")]
		public float HosoriLineLineWidth
		{
			get
			{
				return this.hosoriLineLineWidth;
			}
			set
			{
				this.hosoriLineLineWidth = value;
			}
		}
		private float hosoriLineLineWidth;

		/// <summary>
		/// 疎密　円ガイド線
		/// </summary>
		[XmlElement("HosoriCircleLineWidth")]
		public float HosoriCircleLineWidth
		{
			get
			{
				return this.hosoriCircleLineWidth;
			}
			set
			{
				this.hosoriCircleLineWidth = value;
			}
		}
		private float hosoriCircleLineWidth;

		/// <summary>
		/// 背景色
		/// </summary>
		[XmlElement("BackgroundColor")]
		public String BackgroundColor
		{
			get
			{
				return this.backgroundColor;
			}
			set
			{
				this.backgroundColor = value;
			}
		}
		/// <summary>
		/// Stored as plain text; no colour format is checked here.
		/// </summary>
		private String backgroundColor;
	}

	/// <summary>
	/// 線要素の構成クラス。
	/// </summary>
	public class LineProperty
	{
		/// <summary>
		/// 線色
		/// </summary>
		[XmlElement("LineColor")]
		public string LineColor
		{
			get
			{
				return this.lineColor;
			}
			set
			{
				this.lineColor = value;
			}
		}
		private string lineColor;

		/// <summary>
		/// 線の太さ
		/// </summary>
		[XmlElement("LineWidth")]
		public float LineWidth
		{
			get
			{
				return this.lineWidth;
			}
			set
			{
				this.lineWidth = value;
			}
		}
		private float lineWidth;

		/// <summary>
		/// 線の種類変更フラグ
		/// </summary>
		[XmlElement("ChangeLineTypeFlag")]
		public bool ChangeLineTypeFlag
		{
			get
			{
				return this.changeLineTypeFlag;
			}
			set
			{
				this.changeLineTypeFlag = value;
			}
		}
		/// <summary>
		/// Defaults to false when the element is absent.
		/// </summary>
		private bool changeLineTypeFlag;

		/// <summary>
		/// ステップ数
		/// </summary>
		[XmlElement("StippleFactor")]
		public int StippleFactor
		{
			// The factor and the pattern are stored as given, with no range or format validation
			// in this class.
			get
			{
				return this.stippleFactor;
			}
			set
			{
				this.stippleFactor = value;
			}
		}
		private int stippleFactor;

		/// <summary>
		/// パターンビット
		/// </summary>
		[XmlElement("StipplePattern")]
		public string StipplePattern
		{
			get
			{
				return this.stipplePattern;
			}
			set
			{
				this.stipplePattern = value;
			}
		}
		private string stipplePattern;
	}


}
