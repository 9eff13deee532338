/*
 * Base form for dialogs, with a title strip (image, background, close and popup buttons) above the
 * main panel pnlMain that derived dialogs fill. The title, image and button visibility properties
 * pass straight through to those controls, and Title also sets the window caption. On load, every
 * control under pnlMain is walked recursively, and list controls bound to a DataSet with
 * "Table.Column" members are rebound to that table before Load handlers run. The popup button is
 * passed on as BtnPopupClick, and double-clicking the title strip toggles maximize only when
 * CanMaximize is true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// タイトル帯（画像、閉じる・ポップアップボタン）と本体パネルを持つダイアログの基本クラス
    /// </summary>
    public partial class CustomDialog : Form
    {
        /// <summary>
        /// ポップアップボタンのクリック
        /// </summary>
        public event EventHandler BtnPopupClick;

        /// <summary>
        /// タイトル
        /// </summary>
        [Description("タイトル帯に表示する文字です。")]
        public string Title
        {
            get { return lblTitle.Text; }
            set
            {
                lblTitle.Text = value;
                // The window caption gets the same text, so the title strip and the caption never
                // differ.
                Text = value;
            }
        }

        /// <summary>
        /// タイトル帯の左端の画像
        /// </summary>
        [Description("タイトル帯の左端に表示する画像です。"), DefaultValue(null)]
        public Image TitleImage
        {
            get { return pctTitle.Image; }
            set
            {
                pctTitle.Image = value;
                // The picture box takes the image's width, so a 24-pixel image reserves 24 pixels,
                // and a null image collapses the box to 0 width.
                pctTitle.Width = value == null ? 0 : value.Width;
            }
        }

        /// <summary>
        /// タイトル帯の背景画像
        /// </summary>
        [Description("タイトル帯の背景画像です。"), DefaultValue(null)]
        public Image TitleBackgroundImage
        {
            get { return pnlTitle.BackgroundImage; }
            set { pnlTitle.BackgroundImage = value; }
        }

        /// <summary>
        /// 閉じるボタンの表示
        /// </summary>
        [DefaultValue(true)]
        public bool BtnCloseVisible
        {
            get { return btnClose.Visible; }
            set { btnClose.Visible = value; }
        }

        /// <summary>
        /// ポップアップボタンの表示
        /// </summary>
        [DefaultValue(true)]
        public bool BtnPopupVisible
        {
            get { return btnPopup.Visible; }
            set { btnPopup.Visible = value; }
        }

        /// <summary>
        /// 最大化できるか（タイトル帯のダブルクリックでも切り替える）
        /// </summary>
        [DefaultValue(false)]
        public bool CanMaximize
        {
            get { return MaximizeBox; }
            // Shares one flag with Form.MaximizeBox, so the system maximize button and the title
            // double-click are enabled together.
            set { MaximizeBox = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示前に、一覧の部品をデータセットのテーブルへ直接つなぐ
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Rebinding before base.OnLoad means it happens before the Load event, so derived
            // dialogs' Load handlers already see lists bound to tables.
            BindTables(pnlMain);
            base.OnLoad(e);
        }

        /// <summary>
        /// データセットを元にした「テーブル名.列名」の表示・値の指定を、テーブルと列名の指定にする
        /// （Mono の ListControl はデータセット内のテーブルをたどらないため）
        /// </summary>
        private static void BindTables(Control parent)
        {
            // Recursion reaches list controls nested inside child containers at any depth.
            foreach (Control child in parent.Controls)
            {
                var list = child as ListControl;
                var dataSet = list == null ? null : list.DataSource as DataSet;
                // Only DataSet-bound lists whose ValueMember contains a dot are changed;
                // DisplayMember is cut at the same length, so it must start with the same table
                // name and a dot.
                if (dataSet != null && list.ValueMember.Contains("."))
                {
                    // Example: ValueMember "Course.Id" and DisplayMember "Course.Name" give table
                    // "Course", value "Id" and display "Name".
                    string table = list.ValueMember.Substring(0, list.ValueMember.IndexOf('.'));
                    string display = list.DisplayMember.Substring(table.Length + 1);
                    string value = list.ValueMember.Substring(table.Length + 1);
                    // The source is cleared first so the bare column names are not applied while
                    // the list is still bound to the DataSet, where they are not valid paths.
                    list.DataSource = null;
                    list.DisplayMember = display;
                    list.ValueMember = value;
                    // DataTableCollection returns null for an unknown table name, which leaves the
                    // list without a source.
                    list.DataSource = dataSet.Tables[table];
                }
                // Children are always searched, including those of a list that was just rebound.
                BindTables(child);
            }
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ポップアップボタン
        /// </summary>
        private void btnPopup_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            BtnPopupClick?.Invoke(this, e);
        }

        /// <summary>
        /// タイトル帯のダブルクリックで最大化を切り替える
        /// </summary>
        private void pnlTitle_DoubleClick(object sender, EventArgs e)
        {
            if (CanMaximize)
            {
                // Switches between Maximized and Normal on each double-click.
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
        }
    }
}
