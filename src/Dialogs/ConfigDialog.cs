/*
 * Runs the device settings dialog. On Load it fills the lookup tables behind the two combo boxes,
 * applies defaults through Init, and then overlays any values read from the caller's SettingInfo.
 * Three NumericUpDown/TrackBar pairs are kept in step by paired ValueChanged handlers, each
 * converting between the trackbar's integer scale and the box's decimal scale. On OK it builds a
 * fresh SettingInfo from the controls, saves it under DefaultDirPath and reloads it to compare.
 * Only if the two match does it also write a fixed-size car group file into the same folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using DataLibrary.Util;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 本体設定ダイアログを表示するクラス
    /// </summary>
    public partial class ConfigDialog : CustomDialog
    {
        #region 変数定義

        /// <summary>
        /// デフォルトのディレクトリ
        /// </summary>
        private string defaultDirPath;

        /// <summary>
        /// 本体設定情報
        /// </summary>
        private SettingInfo settingInfo;

        /// <summary>
        /// センサ強、SensorNum3
        /// </summary>
        private readonly decimal SENSOR_NORMAL = 0.50m;

        /// <summary>
        /// センサ超強、SensorNum4
        /// </summary>
        private readonly decimal SENSOR_HIGH = 0.45m;

        /// <summary>
        /// グループ制御情報のグループ識別コード（固定）
        /// </summary>
        private readonly string GRP_CD_FILE_INFO = "0001";

        /// <summary>
        /// グループ制御情報のグループ識別コード（車両情報）
        /// </summary>
        private readonly string GRP_CD_CAR = "0108";

        /// <summary>
        /// グループ制御情報の車両番号（空白）
        /// </summary>
        private readonly string CAR_NUM_EMPTY = "FFFFFFFF";

        /// <summary>
        /// グループ制御情報の車種
        /// </summary>
        private readonly string CAR_TYPE_ZERO = "00";

        /// <summary>
        /// 空白フィールド用文字列
        /// </summary>
        private readonly string EMPTY_SPACE = "FF";

        /// <summary>
        /// グループファイルサイズ
        /// </summary>
        private readonly int CARGROUPFILESIZE = 32768;
        #endregion

        #region プロパティ定義

        /// <summary>
        /// デフォルトディレクトリのプロパティ
        /// </summary>
        public string DefaultDirPath
        {
            get { return defaultDirPath; }
            // The folder that btnOK_Click writes both the settings file and the car group file to;
            // Load does not read it.
            set { defaultDirPath = value; }
        }

        /// <summary>
        /// 本体設定情報のプロパティ
        /// </summary>
        public SettingInfo SettingInfo
        {
            // Read only in ConfigDialog_Load; when it is null the controls keep the Init defaults.
            // btnOK_Click writes a new SettingInfo and does not update this one.
            get { return settingInfo; }
            set { settingInfo = value; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigDialog()
        {
            InitializeComponent();
        }

        #region events

        /// <summary>
        /// ロード時の処理
        /// </summary>
        private void ConfigDialog_Load(object sender, EventArgs e)
        {
            // Each lookup table is filled only when it is empty, so its rows are never added
            // twice. The Id column is what the combo boxes' ValueMember returns and what
            // SelectedValue matches against.
            if (tblBackCamera.Rows.Count == 0)
            {
                tblBackCamera.Rows.Add(1, "する");
                tblBackCamera.Rows.Add(0, "しない");
            }

            if (tblBuzzerAction.Rows.Count == 0)
            {
                tblBuzzerAction.Rows.Add(0, "小");
                tblBuzzerAction.Rows.Add(1, "大");
                tblBuzzerAction.Rows.Add(2, "消音");
            }

            if (tblBuzzerOperation.Rows.Count == 0)
            {
                tblBuzzerOperation.Rows.Add(0, "小");
                tblBuzzerOperation.Rows.Add(1, "大");
                tblBuzzerOperation.Rows.Add(2, "消音");
            }

            if (tblBuzzerNoCard.Rows.Count == 0)
            {
                tblBuzzerNoCard.Rows.Add(0, "小");
                tblBuzzerNoCard.Rows.Add(1, "大");
                tblBuzzerNoCard.Rows.Add(2, "消音");
            }

            if (tblQuality.Rows.Count == 0)
            {
                tblQuality.Rows.Add(0, "高画質モード");
                tblQuality.Rows.Add(1, "標準モード");
                tblQuality.Rows.Add(2, "長時間モード");
            }

            // Init must follow the table fill because SelectedValue can only pick a row that
            // already exists. Its defaults stay in place for any setting below that is missing or
            // out of range.
            Init();

            if (settingInfo != null)
            {
                try
                {
                    //計測開始トリガーレベル
                    try
                    {
                        int? value = settingInfo.GetGTrgLevel();
                        if (value.HasValue)
                        {
                            // Stored as hundredths: 45 becomes 0.45 and is checked against the box
                            // range of 0.30 to 0.70 before use. An out-of-range value keeps the
                            // Init default.
                            decimal priVal = (decimal)value / 100;
                            if (SettingInfo.checkRange(priVal, nmrDtlSns.Minimum, nmrDtlSns.Maximum, true))
                            {
                                nmrDtlSns.Value = priVal;
                            }
                        }
                    }
                    catch
                    {
                        // A failing read falls back to the same 0.50 default that Init uses.
                        nmrDtlSns.Value = SENSOR_NORMAL;
                    }

                    //計測停止トリガークロス
                    try
                    {
                        int? value = settingInfo.GetGTrgCross();
                        if (value.HasValue)
                        {
                            // Same hundredths scale: 25 becomes 0.25, which must fall within the
                            // box range of 0.10 to 0.50.
                            decimal priVal = (decimal)value / 100;
                            if (SettingInfo.checkRange(priVal, nmrDtlCrs.Minimum, nmrDtlCrs.Maximum, true))
                            {
                                nmrDtlCrs.Value = priVal;
                            }
                        }
                    }
                    catch
                    {
                        nmrDtlCrs.Value = 0.10m;
                    }

                    //リアガラス取付角度微調整値
                    try
                    {
                        bool? isPlus;
                        int? adjustDeg;
                        settingInfo.GetModAngle(out isPlus, out adjustDeg);
                        // Both outputs must be present. Only the degree count is shown, and it
                        // must lie within -45 to 45.
                        if (isPlus.HasValue && adjustDeg.HasValue)
                        {
                            if (SettingInfo.checkRange((decimal)adjustDeg, nmrDtlAngle.Minimum, nmrDtlAngle.Maximum, true))
                            {
                                nmrDtlAngle.Value = (decimal)adjustDeg;
                            }
                        }
                    }
                    catch
                    {
                        nmrDtlAngle.Value = 0.00m;
                    }


                    //画質設定
                    try
                    {
                        int? value = settingInfo.GetQualityMode();
                        // Only ids 0 to 2, matching the three rows added to the Quality table
                        // above, are applied.
                        if (value.HasValue && SettingInfo.checkRange(value.Value, 0, 2, true))
                        {
                            cmbQuality.SelectedValue = value.Value;
                        }
                    }
                    catch
                    {
                        cmbQuality.SelectedValue = 1;
                    }

                    //リア映像記録設定
                    try
                    {
                        int? value = settingInfo.GetBackCamera();
                        // Only ids 0 and 1, matching the two BackCamera rows, are applied.
                        if (value.HasValue && SettingInfo.checkRange(value.Value, 0, 1, true))
                        {
                            cmbBackCamera.SelectedValue = value.Value;
                        }
                    }
                    catch
                    {
                        cmbBackCamera.SelectedValue = 0;
                    }
                }
                catch (Exception ex)
                {
                    // Logs the message and the full exception, then warns the user. The dialog
                    // still opens with whatever values were applied before the failure.
                    Loggers log = new Loggers();
                    log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                    log.Debug(ex);
                    MessageBox.Show(this, "設定ファイルを読込めません。",
                        "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// 「標」ボタンクリック時の処理
        /// </summary>
        private void btnDtlSnsNormal_Click(object sender, EventArgs e)
        {
            // Sets the box directly; nmrDtlSns_ValueChanged then moves the trackbar to match.
            nmrDtlSns.Value = SENSOR_NORMAL;
        }

        /// <summary>
        /// 「超」ボタンクリック時の処理
        /// </summary>
        private void btnDtlSnsHigh_Click(object sender, EventArgs e)
        {
            nmrDtlSns.Value = SENSOR_HIGH;
        }

        /// <summary>
        /// トラックバー衝撃センサの値変更時処理
        /// </summary>
        private void trcDtlSns_ValueChanged(object sender, EventArgs e)
        {
            // The trackbar runs opposite to the threshold. Here sum is 30 + 70 = 100, so position
            // 55 gives (100 - 55) / 100 = 0.45, and a higher position gives a lower value. Setting
            // the box makes it write the same position back, and since that position is unchanged
            // no further event follows.
            decimal sum = trcDtlSns.Minimum + trcDtlSns.Maximum;
            nmrDtlSns.Value = (sum - trcDtlSns.Value) / 100;
        }

        /// <summary>
        /// 数値変更時処理
        /// </summary>
        private void nmrDtlSns_ValueChanged(object sender, EventArgs e)
        {
            decimal sum = nmrDtlSns.Minimum + nmrDtlSns.Maximum;
            // Inverse of the trackbar mapping. Here sum is 0.30 + 0.70 = 1.00, so 0.45 gives (1.00
            // - 0.45) * 100 = 55. ToInt32 drops any fraction finer than hundredths.
            trcDtlSns.Value = decimal.ToInt32((sum - nmrDtlSns.Value) * 100);
        }

        /// <summary>
        /// トラックバークロスラインの値変更時処理
        /// </summary>
        private void trcDtlCross_ValueChanged(object sender, EventArgs e)
        {
            // Direct scale: position 25 becomes 0.25.
            nmrDtlCrs.Value = (decimal)trcDtlCrs.Value / 100;
        }

        /// <summary>
        /// 数値変更時処理
        /// </summary>
        private void nmrDtlCrs_ValueChanged(object sender, EventArgs e)
        {
            // 0.25 becomes 25. Both controls cover 10 to 50 in hundredths, so the result stays
            // within the trackbar's range.
            trcDtlCrs.Value = decimal.ToInt32(nmrDtlCrs.Value * 100);
        }

        /// <summary>
        /// トラックバー微調整値の値変更時処理
        /// </summary>
        private void trcDtlAngle_ValueChanged(object sender, EventArgs e)
        {
            // Both angle controls use whole degrees from -45 to 45, so the value copies across
            // unchanged.
            nmrDtlAngle.Value = trcDtlAngle.Value;
        }

        /// <summary>
        /// 数値変更時処理
        /// </summary>
        private void nmrDtlAngle_ValueChanged(object sender, EventArgs e)
        {
            // ToInt32 truncates toward zero if the box holds a fraction.
            trcDtlAngle.Value = decimal.ToInt32(nmrDtlAngle.Value);
        }

        /// <summary>
        /// 小数点表示処理
        /// </summary>
        private void nmr_Validating(object sender, CancelEventArgs e)
        {
            // Shared by all three numeric boxes. If the user clears the text, it is restored from
            // the current Value with two decimals instead of staying blank.
            if (sender is NumericUpDown)
            {
                NumericUpDown nmr = (NumericUpDown)sender;
                if (string.IsNullOrEmpty(nmr.Text))
                {
                    nmr.Text = nmr.Value.ToString("0.00");
                }
            }
        }

        /// <summary>
        /// 初期化ボタンクリック時処理
        /// </summary>
        private void btnInitialize_Click(object sender, EventArgs e)
        {
            // Resets the controls to their defaults only; nothing is written until OK is pressed.
            Init();
        }

        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Declining the prompt leaves the dialog open and writes nothing.
            if (MessageBox.Show(this, "設定ファイルを書き込みます。よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                string fileName = FileUtil.CombinePath(defaultDirPath, CommonConst.FILE_NAME_SETTING_WRITE);

                //設定ファイルのロード
                SettingInfo oriSettingInfo = new SettingInfo();
                // Values go back to hundredths, so 0.45 becomes 45. The new SettingInfo starts
                // empty, and only the fields set here come from the controls.
                oriSettingInfo.SetGTrgLevel(decimal.ToInt32(nmrDtlSns.Value * 100));
                oriSettingInfo.SetGTrgCross(decimal.ToInt32(nmrDtlCrs.Value * 100));
                oriSettingInfo.SetModAngle(false, decimal.ToInt32(nmrDtlAngle.Value));
                // The casts rely on SelectedValue holding an int Id from the bound tables.
                oriSettingInfo.SetQualityMode((int)cmbBackCamera.SelectedValue, (int)cmbQuality.SelectedValue);
                oriSettingInfo.SetCameraCount((int)cmbBackCamera.SelectedValue);

                try
                {
                    //設定ファイル出力
                    oriSettingInfo.Save(fileName);

                    //メモリ上のデータと書込みファイルの突合
                    SettingInfo checkSettingInfo = new SettingInfo();
                    // The written file is read back into a separate object and compared with
                    // Equals, so a write that does not round-trip is caught before the group file
                    // is made.
                    checkSettingInfo.Load(fileName);

                    //書込みファイルの内容に不備がある場合
                    if (oriSettingInfo.Equals(checkSettingInfo) == false)
                    {
                        //作成した設定ファイルの消去
                        try
                        {
                            // The mismatched file is removed, and any failure to delete it is
                            // ignored. Returning leaves DialogResult unset, so the dialog stays
                            // open.
                            FileInfo fi = new FileInfo(fileName);
                            fi.Delete();
                        }
                        catch { }

                        MessageBox.Show(this, "設定ファイルを書き込めません。",
                            "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    //設定情報が正常に書込まれた場合

                    #region グループ定義ファイル出力

                    //④グループ定義情報を生成します。
                    //既にファイルが存在していれば、書込み可に
                    string cargroupFileName = FileUtil.CombinePath(defaultDirPath, CommonConst.FILE_NAME_CARGROUP);
                    // This method leaves the file hidden and read-only, so an earlier copy has its
                    // attributes cleared first. File.Create would otherwise be refused on a
                    // read-only file.
                    if (File.Exists(cargroupFileName))
                    {
                        FileInfo fi = new FileInfo(cargroupFileName);
                        fi.Attributes = FileAttributes.Normal;
                    }
                    using (BinaryWriter bwCargroup = new BinaryWriter(File.Create(cargroupFileName)))
                    {
                        string cargroupData = null;
                        string carData = null;
                        //制御部分の作成
                        string fileData1 = GRP_CD_FILE_INFO + ResTemplId.FILE_VERSION + EMPTY_SPACE + EMPTY_SPACE + EMPTY_SPACE;
                        // Control record: group code, file version and three FF placeholder
                        // fields, followed by a checksum computed over that text.
                        string fileData2 = fileData1 + DataUtility.calcCheckSum(fileData1);

                        //車両情報部分の作成
                        //グループ識別コード、車両番号、車種、チェックサム
                        carData = GRP_CD_CAR;
                        carData += CAR_NUM_EMPTY;
                        carData += CAR_TYPE_ZERO;
                        // Car record, built the same way: group code, empty car number and car
                        // type zero, followed by its own checksum over those fields.
                        carData += DataUtility.calcCheckSum(carData);

                        cargroupData = fileData2;
                        cargroupData += carData;
                        //HEX形式にしてグループファイルサイズになるようにパディングして出力
                        int cntCg = 16;
                        // The combined text goes out through toHexPadLeft with 16 as its count.
                        // The loop then makes CARGROUPFILESIZE - 16 = 32752 further writes of FF
                        // padding.
                        bwCargroup.Write(DataUtility.toHexPadLeft(cargroupData, cntCg));
                        for (int i = 0, total = (CARGROUPFILESIZE - cntCg); i < total; i++)
                        {
                            bwCargroup.Write(DataUtility.toHexPadLeft(EMPTY_SPACE, 1));
                        }
                    }

                    FileInfo cargroupfile = new FileInfo(cargroupFileName);
                    // Marked hidden and read-only only after the using block has closed the
                    // stream.
                    cargroupfile.Attributes = FileAttributes.Hidden | FileAttributes.ReadOnly;


                    #endregion

                    MessageBox.Show(this, "設定ファイルを書き込みました。",
                        "情報", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    // Setting DialogResult closes the modal dialog and reports success to the
                    // caller.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // Any error from the save, the reload or the group file is logged and
                    // reported. The dialog stays open so the user can try again.
                    Loggers log = new Loggers();
                    log.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                    log.Debug(ex);
                    MessageBox.Show(this, "設定ファイルを書き込めません。",
                            "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// キャンセルボタンクリック時の処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also carries DialogResult Cancel in the designer and is the form's
            // CancelButton. This sets the same result and closes the dialog without writing
            // anything.
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        /// <summary>
        /// ページ上のパーツを初期化
        /// </summary>
        private void Init()
        {
            // Defaults are quality id 1, back camera id 0, sensor 0.50, cross 0.10 and angle 0.
            // Setting each box raises its ValueChanged, which moves the paired trackbar.
            cmbQuality.SelectedValue = 1;
            cmbBackCamera.SelectedValue = 0;
            nmrDtlSns.Value = SENSOR_NORMAL;
            nmrDtlCrs.Value = 0.10m;
            nmrDtlAngle.Value = 0.00m;
        }
    }
}
