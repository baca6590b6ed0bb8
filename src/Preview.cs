/*
 * Shows one entry's key read-only and its body in an editable multiline box. Any change to the
 * body sets bChange, including text assigned from code once InitializeComponent has attached the
 * handler. The 変更 button passes the body and key to the owning Main's subChangeItem only when
 * bChange is set, and closes the form either way.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// 記事の内容を表示して変更するウィンドウ
    /// </summary>
    public class Preview : System.Windows.Forms.Form
    {
        /// <summary>
        /// 本文を変更したかどうか
        /// </summary>
        public bool bChange = false;

        public Preview()
        {
            InitializeComponent();
        }

        private void txtHtml_TextChanged(object sender, EventArgs e)
        {
            bChange = true;
        }

        /// <summary>
        /// 変更した本文を呼び出し元に戻して閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // The Owner cast needs the form to be shown with a Main as owner: a null owner throws
            // NullReferenceException and any other type throws InvalidCastException.
            if (bChange == true)
            {
                ((Main)this.Owner).subChangeItem(txtHtml.Text, txtKey.Text);
            }
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード

        public System.Windows.Forms.TextBox txtHtml;
        public System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnChange;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtHtml = new System.Windows.Forms.TextBox();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "キー";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(45, 12);
            this.txtKey.Name = "txtKey";
            this.txtKey.ReadOnly = true;
            this.txtKey.Size = new System.Drawing.Size(100, 19);
            this.txtKey.TabIndex = 1;
            this.txtKey.TabStop = false;
            // 
            // txtHtml
            // 
            this.txtHtml.Location = new System.Drawing.Point(12, 37);
            this.txtHtml.Multiline = true;
            this.txtHtml.Name = "txtHtml";
            this.txtHtml.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtHtml.Size = new System.Drawing.Size(560, 340);
            this.txtHtml.TabIndex = 2;
            this.txtHtml.WordWrap = false;
            this.txtHtml.TextChanged += new System.EventHandler(this.txtHtml_TextChanged);
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(236, 386);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(113, 29);
            this.btnChange.TabIndex = 3;
            this.btnChange.Text = "変更";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // Preview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 427);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.txtHtml);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Preview";
            this.Text = "プレビュー";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
