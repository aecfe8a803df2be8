/*
 * Grid types for typing numbers into text cells. The grid turns off CausesValidation. The float
 * and integer column types align their cells bottom-right through the cell template and hold
 * limits for input. Only the maximum length reaches the base column, as MaxInputLength; the value
 * limits, the sign flag, the format and the digit count are stored as plain fields.
 */
using System;
using System.Windows.Forms;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// OWLProcessing dataGridView
    /// </summary>
    public class OWLDataGridView : DataGridView
    {
        public OWLDataGridView()
        {
            // With CausesValidation off, moving focus into this grid does not start validation on
            // the control that loses focus.
            this.CausesValidation = false;
        }
    }

    /// <summary>
    /// OWLProcessing datagrid의 TextBox Banding Column입니다.
    /// </summary>
    public class OWLDataGridViewFloatTextBoxColumn : DataGridViewTextBoxColumn
    {
        private int maxLength;
        private float maxValue;
        private float minValue;
        private Boolean canMinus;
        /// <summary>
        /// Starts as "0.00", a .NET custom numeric format that shows two decimal places, e.g. 3.5
        /// is shown as 3.50.
        /// </summary>
        private string decimalFormat = "0.00";
        private int maxDigit;

        /// <summary>
        /// TextBox max length를 설정합니다.
        /// </summary>
        public int MaxLength
        {
            // The value is written to the base column's MaxInputLength as well as to the field, so
            // the cell editor limits how many characters can be typed.
            set
            {
                ((DataGridViewTextBoxColumn)this).MaxInputLength = value;
                maxLength = value;
            }
            get
            {
                return maxLength;
            }
        }
        public float MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }

        }
        public float MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }
        public Boolean CanMinus
        {
            get { return canMinus; }
            set { canMinus = value; }
        }

        public string DecimalFormat
        {
            get { return decimalFormat; }
            set { decimalFormat = value; }
        }
        public int MaxDigit
        {
            get { return maxDigit; }
            set { maxDigit = value; }
        }

        public OWLDataGridViewFloatTextBoxColumn()
        {
            // The alignment is set on the CellTemplate's style, so cells created from that
            // template take the same alignment.
            this.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
        }
    }
}

/// <summary>
/// Internal and declared outside any namespace, so it can be used only within this assembly. Its
/// limits are read and written through Get/Set methods, not properties.
/// </summary>
internal sealed class IntegerTextBoxColumn : DataGridViewTextBoxColumn
{
    private int maxLength;
    private int minValue;
    private int maxValue;
    private bool canMinus;

    public int GetMaxLength()
    {
        return maxLength;
    }

    /// <summary>
    /// As with the float column's MaxLength, this also sets MaxInputLength so the editor enforces
    /// the length.
    /// </summary>
    public void SetMaxLength(int value)
    {
        this.MaxInputLength = value;
        maxLength = value;
    }

    public int GetMinValue()
    {
        return minValue;
    }

    public void SetMinValue(int value)
    {
        minValue = value;
    }

    public int GetMaxValue()
    {
        return maxValue;
    }

    public void SetMaxValue(int value)
    {
        maxValue = value;
    }

    /// <summary>
    /// Has no matching getter; the flag is only stored.
    /// </summary>
    public void SetCanMinus(bool value)
    {
        canMinus = value;
    }

    public IntegerTextBoxColumn()
    {
        this.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
    }
}
