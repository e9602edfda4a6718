using System.Drawing;
using System.Windows.Forms;
namespace SK0403 {
    public partial class mFrmSK0403 : Form {
        public mFrmSK0403() {
            InitializeComponent();
        }

        private NnsTextBox.NnsTextBox _txt伝票番号From;
        private Label _lbl伝票番号, _lbl日付NmFrom, _lbl時間NmFrom, _lbl店舗NmFrom, _lbl大分類NmFrom, _lbl分類NmFrom, _lblメーカーNmFrom,
            _lbl仕入NmFrom, _lbl部門NmFrom, _lblクラスNmFrom, _lbl商品NmFrom, _lbl商品NmTo, _lblクラスNmTo, _lblメーカーNmTo, _lbl仕入NmTo,
            _lbl部門NmTo, _lbl分類NmTo, _lbl大分類NmTo, _lbl店舗NmTo, _lbl時間NmTo, _lbl日付NmTo, _lbl日付Note, _lbl時間Note, _lbl店舗Note,
            _lbl大分類Note, _lbl分類Note, _lbl部門Note, _lbl仕入Note, _lblメーカーNote, _lblクラスNote, _lbl商品Note, _lbl伝票番号NmFrom,
            _lbl振替区分NmFrom, _lbl区分NmFrom, _lbl端末番号NmFrom, _lbl棚番号NmFrom, _lblレジ番号NmFrom, _lbl酒級NmFrom, _lbl客層NmFrom, _lbl顧客NmFrom,
            _lbl担当NmFrom, _lbl伝票番号NmTo, _lbl振替区分NmTo, _lbl区分NmTo, _lbl端末番号NmTo, _lbl棚番号NmTo, _lblレジ番号NmTo, _lbl酒級NmTo, _lbl客層NmTo,
            _lbl顧客NmTo, _lbl担当NmTo, _lbl担当Note, _lbl顧客Note, _lbl客層Note, _lbl酒級Note, _lblレジ番号Note, _lbl棚番号Note, _lbl端末番号Note,
            _lbl区分Note, _lbl振替区分Note, _lbl伝票番号Note, _lbl特売, _lbl委託, _lbl移動先店舗, _lbl年月, _lbl伝票日付, _lbl入荷日付;
        internal NnsTextBox.NnsTextBox txt日付From, txt日付To, txt時間From, txt時間To, txt店舗From, txt店舗To, txt大分類From, txt大分類To,
            txt分類From, txt分類To, txt部門From, txt部門To, txt仕入From, txt仕入To, txtメーカーFrom, txtメーカーTo, txtクラスFrom, txtクラスTo, txt商品From,
            txt商品To, txt担当From, txt担当To, txt顧客From, txt顧客To, txt客層From, txt客層To, txt酒級From, txt酒級To, txtレジ番号From, txtレジ番号To,
            txt棚番号From, txt棚番号To, txt端末番号From, txt端末番号To, txt区分From, txt区分To, txt振替区分From, txt振替区分To, txt伝票番号To, txt特売From,
            txt特売To, txt委託From, txt委託To, txt移動先店舗From, txt移動先店舗To, txt年月From, txt年月To, txt伝票日付From, txt伝票日付To, txt入荷日付From,
            txt入荷日付To, txt発注日付From, txt発注日付To, txtダミー1From, txtダミー1To, txtダミー2From, txtダミー2To, txtダミー3From, txtダミー3To;
        internal Label lbl日付, lbl店舗;
        internal cntHaedPanel86.cntHaedPanel86 CntHP;
        internal cntFkeyPanel86.cntFkeyPanel86 CntFP;

        private void InitializeComponent() {
            NnsTextBox.NnsTextBox[] txtBox = new NnsTextBox.NnsTextBox[60];
            for (int intI = 0; intI < 60; intI++) {
                txtBox[intI] = new NnsTextBox.NnsTextBox();
                txtBox[intI].Tag = intI + 1;
                txtBox[intI].TabIndex = intI + 1;
                txtBox[intI].Size = new Size(100, 19);
                txtBox[intI].Visible = false;
                this.Controls.Add(txtBox[intI]);
            }
            this.txt日付From = txtBox[0];
            this.txt日付To = txtBox[1];
            this.txt時間From = txtBox[2];
            this.txt時間To = txtBox[3];
            this.txt店舗From = txtBox[4];
            this.txt店舗To = txtBox[5];
            this.txt大分類From = txtBox[6];
            this.txt大分類To = txtBox[7];
            this.txt分類From = txtBox[8];
            this.txt分類To = txtBox[9];
            this.txt部門From = txtBox[10];
            this.txt部門To = txtBox[11];
            this.txt仕入From = txtBox[12];
            this.txt仕入To = txtBox[13];
            this.txtメーカーFrom = txtBox[14];
            this.txtメーカーTo = txtBox[15];
            this.txtクラスFrom = txtBox[16];
            this.txtクラスTo = txtBox[17];
            this.txt商品From = txtBox[18];
            this.txt商品To = txtBox[19];
            this.txt担当From = txtBox[20];
            this.txt担当To = txtBox[21];
            this.txt顧客From = txtBox[22];
            this.txt顧客To = txtBox[23];
            this.txt客層From = txtBox[24];
            this.txt客層To = txtBox[25];
            this.txt酒級From = txtBox[26];
            this.txt酒級To = txtBox[27];
            this.txtレジ番号From = txtBox[28];
            this.txtレジ番号To = txtBox[29];
            this.txt棚番号From = txtBox[30];
            this.txt棚番号To = txtBox[31];
            this.txt端末番号From = txtBox[32];
            this.txt端末番号To = txtBox[33];
            this.txt区分From = txtBox[34];
            this.txt区分To = txtBox[35];
            this.txt振替区分From = txtBox[36];
            this.txt振替区分To = txtBox[37];
            this.txt伝票番号From = txtBox[38];
            this.txt伝票番号To = txtBox[39];
            this.txt特売From = txtBox[40];
            this.txt特売To = txtBox[41];
            this.txt委託From = txtBox[42];
            this.txt委託To = txtBox[43];
            this.txt移動先店舗From = txtBox[44];
            this.txt移動先店舗To = txtBox[45];
            this.txt年月From = txtBox[46];
            this.txt年月To = txtBox[47];
            this.txt伝票日付From = txtBox[48];
            this.txt伝票日付To = txtBox[49];
            this.txt入荷日付From = txtBox[50];
            this.txt入荷日付To = txtBox[51];
            this.txt発注日付From = txtBox[52];
            this.txt発注日付To = txtBox[53];
            this.txtダミー1From = txtBox[54];
            this.txtダミー1To = txtBox[55];
            this.txtダミー2From = txtBox[56];
            this.txtダミー2To = txtBox[57];
            this.txtダミー3From = txtBox[58];
            this.txtダミー3To = txtBox[59];

            // SK0403 の項目 : 日付, 店舗, 伝票番号, 移動先店舗
            this.lbl日付 = new Label();
            this.lbl店舗 = new Label();
            this.lbl伝票番号 = new Label();
            this.lbl移動先店舗 = new Label();
            Label[] lblTitle = { this.lbl日付, this.lbl店舗, this.lbl伝票番号, this.lbl移動先店舗 };
            string[] strTitle = { "日付", "店舗", "伝票番号", "移動先店舗" };
            int[] intItem = { 1, 3, 20, 23 };
            for (int intI = 0; intI < 4; intI++) {
                int intY = 90 + intI * 36;
                lblTitle[intI].Text = strTitle[intI];
                lblTitle[intI].SetBounds(60, intY + 3, 100, 19);
                Label lblKara = new Label();
                lblKara.Text = "～";
                lblKara.SetBounds(285, intY + 3, 20, 19);
                txtBox[intItem[intI] * 2 - 2].Location = new Point(170, intY);
                txtBox[intItem[intI] * 2 - 2].Visible = true;
                txtBox[intItem[intI] * 2 - 1].Location = new Point(310, intY);
                txtBox[intItem[intI] * 2 - 1].Visible = true;
                this.Controls.Add(lblTitle[intI]);
                this.Controls.Add(lblKara);
            }

            this.CntHP = new cntHaedPanel86.cntHaedPanel86();
            this.CntHP.Dock = DockStyle.Top;
            this.CntHP.TabIndex = 0;
            this.CntHP.cntHP_TANTO_Enter += new System.EventHandler(this.CntHP_cntHP_TANTO_Enter);
            this.CntFP = new cntFkeyPanel86.cntFkeyPanel86();
            this.CntFP.Dock = DockStyle.Bottom;
            this.CntFP.TabIndex = 61;
            this.CntFP.mcntFPstrFkey[3] = "取消";
            this.CntFP.mcntFPstrFkey[7] = "ＰＤＦ";
            this.CntFP.mcntFPstrFkey[8] = "ＣＳＶ";
            this.CntFP.mcntFPstrFkey[13] = "終了";
            this.CntFP.cntFkey_Click += this.CntFP_cntFkey_Click;
            this.CntFP.cntFkey_Mouse += this.CntFP_cntFkey_Mouse;
            this.Controls.Add(this.CntHP);
            this.Controls.Add(this.CntFP);

            this.ClientSize = new Size(880, 300);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SK0403";
            this.Load += new System.EventHandler(this.mFrmSK0403_Load);
        }
    }
}
