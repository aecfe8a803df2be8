using System;
using System.Windows.Forms;
using OWLManager.Acquisition;
namespace OWLManager.OWLControl
{
    /// <summary>
    /// ChosaAreaRectangleInput is the input box for the width and height of the new survey area.
    /// </summary>
    public partial class ChosaAreaRectangleInput : Form
    {
        /// <summary>
        /// 조사영역 범위(height)에 기술된 숫자값을 반환한다.
        /// </summary>
        public double AreaHeight
        {
            get 
            {
                return areaHeight;
            }
        }
        /// <summary>
        /// Stays 0.0 until OK accepts an input, so callers should read AreaHeight and AreaWidth
        /// only after the dialog returns DialogResult.OK.
        /// </summary>
        private double areaHeight = 0.0;

        /// <summary>
        /// 조사영역 범위(width)에 기술된 숫자값을 반환한다.
        /// </summary>
        public double AreaWidth
        {
            get
            {
                return areaWidth;
            }
        }
        private double areaWidth = 0.0;
    
        /// <summary>
        /// ChosaAreaRectangleInput의 초기화를 담당하는 함수이다.
        /// </summary>
        public ChosaAreaRectangleInput()
        {
            InitializeComponent();

            TextBoxConfigurator.gvh(areaheight, 3, false, true, false);
            TextBoxConfigurator.gvh(areawidth, 3, false, true, false);

        }
        /// <summary>
        /// 확인버튼을 눌렀을 때 그 처리를 담당하는 함수이다.
        /// 입력된 텍스트가 유효한 숫자인지를 먼저 검증하고, 유효하면 DialogResult.OK를 반환하고 아니면 실패한 이유를 알려주고 다시 입력을 받는다.
        /// 
        /// widthValue, heightValue에 입력된 값의 유효성을 검증한다.
        /// widthValue, heightValue가 숫자가 아닌 문자열 혹은 형식에 맞지 않는 숫자열이면 실패한다.
        /// 
        /// 숫자 값을 입력하지 않고 공백으로 두어도 통과하지 않도록 처리되어있다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            {
                //width : 가로 
                double widthValue = 0.0;
                //height : 세로
                double heightValue = 0.0;

                // Check whether the input Area is number for width and height.
                if (      ( double.TryParse(areawidth.Text, out widthValue)== true)
                        &&(double.TryParse(areaheight.Text, out heightValue) == true))
                {
                    // Zero and negative sizes are rejected here; empty or non-numeric text already
                    // failed TryParse above.
                    if (    (widthValue > 0) && 
                            (heightValue > 0))
                    {
                        // Both fields are written only once both values pass, so a rejected
                        // attempt never leaves one side updated.
                        areaHeight = heightValue;
                        areaWidth = widthValue;
                        this.DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        // The form stays open after the error so the user can correct the values
                        // and press OK again.
                        MessageBox.Show("It's not a valid number input.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("It's not a valid number input.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }
        /// <summary>
        /// cancelbtn를 클릭하면 DialogResult.Cancel를 반환한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelbtn_Click(object sender, EventArgs e)
        {
            // Cancel leaves AreaWidth and AreaHeight at their earlier values.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
      
    }
}
