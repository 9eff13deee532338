/*
 * Edits the recorder's device settings and writes them to a settings file. The caller sets
 * SettingInfo and DefaultDirPath before showing the dialog. Dialog_Load fills the designer-built
 * lookup DataTables that the combo boxes are bound to, selects default values, then overwrites
 * each control from settingInfo when that value passes a range check. While the dialog is open,
 * the slider and number box pairs for sensitivity and cross-axis correction update each other
 * through their ValueChanged handlers. OK builds a new SettingInfo from the controls, saves it,
 * reads the file back to verify it, and closes the dialog only if the check succeeds.
 */
using System;
using System.Windows.Forms;

using System.IO;
using DataLibrary.Util;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 本体設定ダイアログクラス。
    /// </summary>
    public partial class ConfigSeparateDialog : CustomDialog
    {
        /// <summary>
        /// センサー感度（50 = 0.5G）。
        /// </summary>
        private readonly decimal SENSOR_NORMAL = 0.5M;

        /// <summary>
        /// センサー感度（45 = 0.45G）。
        /// </summary>
        private readonly decimal SENSOR_HIGH = 0.45M;

        /// <summary>
        /// デフォルト設定ファイルパスを取得・設定します。
        /// </summary>
        public string DefaultDirPath
        {
            get { return defaultDirPath; }
            set { defaultDirPath = value; }
        }
        /// <summary>
        /// Folder for the output file; it is read only when OK is confirmed and is combined with
        /// CommonConst.FILE_NAME_SETTING_WRITE.
        /// </summary>
        private string defaultDirPath;

        /// <summary>
        /// 設定情報を取得・設定します。
        /// </summary>
        public SettingInfo SettingInfo
        {
            get { return settingInfo; }
            set { settingInfo = value; }
        }
        /// <summary>
        /// Read only in Dialog_Load; when null the controls keep their defaults. OK never writes
        /// back into this field; it saves a separately built SettingInfo instead.
        /// </summary>
        private SettingInfo settingInfo;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ConfigSeparateDialog()
        {
            // Creates the controls and the DataTables, which start with no rows, so the combo
            // boxes have no items until Dialog_Load adds them.
            InitializeComponent();
        }

        /// <summary>
        /// Load イベントです。
        /// </summary>
        private void Dialog_Load(object sender, EventArgs e)
        {
            // 録音は固定
            if (this.tblRec.Rows.Count == 0)
            {
                // The empty-table guards keep a repeated Load from adding duplicate rows; the Id
                // values are what SelectedValue and the saved settings use.
                this.tblRec.Rows.Add(new object[] { 1, "する" });
                this.tblRec.Rows.Add(new object[] { 0, "しない" });
            }

            // バックカメラ録画は固定
            if (this.tblBackCamera.Rows.Count == 0)
            {
                this.tblBackCamera.Rows.Add(new object[] { 1, "する" });
                this.tblBackCamera.Rows.Add(new object[] { 0, "しない" });
            }

            // ブザー音量は固定
            if (this.tblBuzzerAction.Rows.Count == 0)
            {
                // All three buzzer tables share Ids 0 to 2, which matches the 0 to 2 range check
                // used when loading them.
                this.tblBuzzerAction.Rows.Add(new object[] { 0, "小" });
                this.tblBuzzerAction.Rows.Add(new object[] { 1, "大" });
                this.tblBuzzerAction.Rows.Add(new object[] { 2, "消音" });
            }
            if (this.tblBuzzerOperation.Rows.Count == 0)
            {
                this.tblBuzzerOperation.Rows.Add(new object[] { 0, "小" });
                this.tblBuzzerOperation.Rows.Add(new object[] { 1, "大" });
                this.tblBuzzerOperation.Rows.Add(new object[] { 2, "消音" });
            }
            if (this.tblBuzzerNoCard.Rows.Count == 0)
            {
                this.tblBuzzerNoCard.Rows.Add(new object[] { 0, "小" });
                this.tblBuzzerNoCard.Rows.Add(new object[] { 1, "大" });
                this.tblBuzzerNoCard.Rows.Add(new object[] { 2, "消音" });
            }

            // 録画画質は固定
            if (this.tblQuality.Rows.Count == 0)
            {
                // Quality Ids 0 to 2 line up with the range check on GetQualityMode below.
                this.tblQuality.Rows.Add(new object[] { 0, "高画質モード" });
                this.tblQuality.Rows.Add(new object[] { 1, "標準モード" });
                this.tblQuality.Rows.Add(new object[] { 2, "長時間モード" });
            }

            // 本体のデフォルト値
            this.cmbRec.SelectedValue = 1;
            // Defaults are selected before reading settingInfo, so any value that is missing, null
            // or rejected by checkRange keeps these selections.
            this.cmbBackCamera.SelectedValue = 0;
            this.cmbBuzzerAction.SelectedValue = 1;
            this.cmbBuzzerOperation.SelectedValue = 1;
            this.cmbBuzzerNoCard.SelectedValue = 1;
            this.cmbQuality.SelectedValue = 1;

            // Each setting is read in its own try so one bad entry falls back to its default
            // without stopping the others.
            if (this.settingInfo != null)
            {
                try
                {
                    // センサー感度
                    try
                    {
                        // The stored value is in hundredths of G, e.g. 45 becomes 0.45. Only
                        // values inside the number box's 0.30 to 0.70 bounds are applied, since
                        // assigning outside Minimum/Maximum would throw; otherwise the control
                        // keeps 0.50.
                        var param = settingInfo.GetGTrgLevel();
                        if (param != null)
                        {
                            decimal value = (decimal)param.Value / 100.0M;
                            if (SettingInfo.checkRange(value, this.nmrDtlSns.Minimum, this.nmrDtlSns.Maximum, true))
                            {
                                // This assignment fires nmrDtlSns_ValueChanged, which moves the
                                // slider to match.
                                this.nmrDtlSns.Value = value;
                            }
                        }
                    }
                    catch
                    {
                        // Falls back to the standard 0.50 G, which also resets the slider through
                        // the ValueChanged handler.
                        this.nmrDtlSns.Value = SENSOR_NORMAL;
                    }

                    // 横軸補正
                    try
                    {
                        // Uses the same hundredths scale as sensitivity, e.g. 25 becomes 0.25,
                        // checked against the 0.10 to 0.50 bounds.
                        var param = settingInfo.GetGTrgCross();
                        if (param != null)
                        {
                            decimal value = (decimal)param.Value / 100.0M;
                            if (SettingInfo.checkRange(value, this.nmrDtlCrs.Minimum, this.nmrDtlCrs.Maximum, true))
                            {
                                this.nmrDtlCrs.Value = value;
                            }
                        }
                    }
                    catch
                    {
                        // 0.1 is the control's minimum and its designer start value.
                        this.nmrDtlCrs.Value = 0.1M;
                    }

                    // 進行方向補正
                    try
                    {
                        // vertical is only tested for null here; the save path always writes false
                        // for it. The angle is whole degrees and must fit within -45 to 45.
                        settingInfo.GetModAngle(out bool? vertical, out int? angle);
                        if (vertical != null && angle != null)
                        {
                            if (SettingInfo.checkRange((decimal)angle, this.nmrDtlAngle.Minimum, this.nmrDtlAngle.Maximum, true))
                            {
                                this.nmrDtlAngle.Value = (decimal)angle;
                            }
                        }
                    }
                    catch
                    {
                        this.nmrDtlAngle.Value = 0.00M;
                    }

                    // 録画画質
                    try
                    {
                        var param = settingInfo.GetQualityMode();
                        if (param != null)
                        {
                            // The accepted range 0 to 2 matches the Ids in tblQuality, so
                            // SelectedValue finds a row.
                            if (SettingInfo.checkRange(param.Value, 0, 2, true))
                            {
                                this.cmbQuality.SelectedValue = param.Value; // 画質モード
                            }
                        }
                    }
                    catch
                    {
                        this.cmbQuality.SelectedValue = 1;
                    }

                    //バックカメラ
                    try
                    {
                        var param = settingInfo.GetBackCamera();
                        if (param != null)
                        {
                            // The range 0 to 1 matches the two Ids in tblBackCamera.
                            if (SettingInfo.checkRange(param.Value, 0, 1, true))
                            {
                                this.cmbBackCamera.SelectedValue = param.Value; // バックカメラ録画
                            }
                        }
                    }
                    catch
                    {
                        this.cmbBackCamera.SelectedValue = 0;
                    }

                    // 録音
                    try
                    {
                        var param = settingInfo.GetRecSound();
                        if (param != null)
                        {
                            if (SettingInfo.checkRange(param.Value, 0, 1, true))
                            {
                                this.cmbRec.SelectedValue = param.Value; // 録音
                            }
                        }
                    }
                    catch
                    {
                        this.cmbRec.SelectedValue = 1;
                    }

                    // ブザー音量 動作
                    try
                    {
                        var param = settingInfo.GetBuzzAction();
                        if (param != null)
                        {
                            if (SettingInfo.checkRange(param.Value, 0, 2, true))
                            {
                                this.cmbBuzzerAction.SelectedValue = param.Value; // 動作
                            }
                        }
                    }
                    catch
                    {
                        // Each buzzer fallback restores the same Id 1 chosen as the default before
                        // reading.
                        this.cmbBuzzerAction.SelectedValue = 1;
                    }
                    // ブザー音量 操作
                    try
                    {
                        var param = settingInfo.GetBuzzOperation();
                        if (param != null)
                        {
                            if (SettingInfo.checkRange(param.Value, 0, 2, true))
                            {
                                this.cmbBuzzerOperation.SelectedValue = param.Value; // 操作
                            }
                        }

                    }
                    catch
                    {
                        this.cmbBuzzerOperation.SelectedValue = 1;
                    }
                    // ブザー音量 カード未挿入
                    try
                    {
                        var param = settingInfo.GetBuzzNoCard();
                        if (param != null)
                        {
                            if (SettingInfo.checkRange(param.Value, 0, 2, true))
                            {
                                this.cmbBuzzerNoCard.SelectedValue = param.Value; // カード未挿入
                            }
                        }
                    }
                    catch
                    {
                        this.cmbBuzzerNoCard.SelectedValue = 1;
                    }
                    
                }
                catch(Exception ex)
                {
                    // Catches what escapes the per-setting blocks: it logs the message with the
                    // method name as a warning, logs the full exception at debug level, and tells
                    // the user. Controls keep whatever values were already set.
                    Loggers l = new Loggers();
                    l.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                    l.Debug(ex);
                    MessageBox.Show(this, "設定ファイルを読込めません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// FormClosed イベントです。
        /// </summary>
        private void ConfigSeparateDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 標準 ボタンの Click イベントです。
        /// </summary>
        private void btnDtlSnsNormal_Click(object sender, EventArgs e)
        {
            // Through nmrDtlSns_ValueChanged the slider moves to 50, its centre.
            this.nmrDtlSns.Value = SENSOR_NORMAL;
        }

        /// <summary>
        /// 高感度 ボタンの Click イベントです。
        /// </summary>
        private void btnDtlSnsHigh_Click(object sender, EventArgs e)
        {
            // 0.45 moves the slider to (0.30 + 0.70 - 0.45) × 100 = 55, right of centre.
            this.nmrDtlSns.Value = SENSOR_HIGH;
        }

        /// <summary>
        /// センサー感度バーの ValueChanged イベントです。
        /// </summary>
        private void trcDtlSns_ValueChanged(object sender, EventArgs e)
        {
            // The mapping is reversed because the slider range 30 to 70 sums to 100, so value =
            // (100 - position) / 100. For example position 60 gives 0.40, and the right end, 70,
            // gives the lowest G value, 0.30.
            decimal v = this.trcDtlSns.Minimum + this.trcDtlSns.Maximum;
            this.nmrDtlSns.Value = (v - trcDtlSns.Value) / 100.0M;
        }

        /// <summary>
        /// 感度入力の ValueChanged イベントです。
        /// </summary>
        private void nmrDtlSns_ValueChanged(object sender, EventArgs e)
        {
            decimal v = this.nmrDtlSns.Minimum + this.nmrDtlSns.Maximum;
            // Inverse of the slider mapping: 0.40 gives (1.00 - 0.40) × 100 = 60. Each mapping
            // undoes the other, so the handler triggered in return assigns the value already held.
            // Because WinForms raises ValueChanged only on an actual change, the exchange stops
            // after one round.
            this.trcDtlSns.Value = decimal.ToInt32((v - this.nmrDtlSns.Value) * 100.0M);
        }

        /// <summary>
        /// 横軸補正バーの ValueChanged イベントです。
        /// </summary>
        private void trcDtlCross_ValueChanged(object sender, EventArgs e)
        {
            // Direct mapping with no reversal: slider 25 gives 0.25 G.
            this.nmrDtlCrs.Value = (decimal)trcDtlCrs.Value / 100.0M;
        }

        /// <summary>
        /// 横軸補正入力の ValueChanged イベントです。
        /// </summary>
        private void nmrDtlCrs_ValueChanged(object sender, EventArgs e)
        {
            // Inverse of the slider handler: 0.25 × 100 = 25, which falls inside the slider's 10
            // to 50 range because the number box is limited to 0.10 to 0.50.
            this.trcDtlCrs.Value = decimal.ToInt32(this.nmrDtlCrs.Value * 100.0M);
        }

        private void nmrDtlAngle_ValueChanged(object sender, EventArgs e)
        {
            this.trcDtlCrs.Value = decimal.ToInt32(this.nmrDtlCrs.Value * 100.0M);
        }

        /// <summary>
        /// キャンセル ボタンの Click イベントです。
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog and reports Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 終了 ボタンの Click イベントです。
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is written unless the user confirms; choosing Cancel in the prompt leaves
            // the dialog open and unchanged.
            if (MessageBox.Show(this, "設定ファイルを書き込みます。よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                string fn = FileUtil.CombinePath(this.defaultDirPath, CommonConst.FILE_NAME_SETTING_WRITE);

                // Built only from the control values and the fixed constants below, not from the
                // SettingInfo that was loaded.
                SettingInfo setting = new SettingInfo();

                // センサー感度
                decimal dsns = this.nmrDtlSns.Value * 100.0M;
                // ToInt32 truncates, but the box has two decimal places, so the result is exact:
                // 0.45 × 100 = 45.
                setting.SetGTrgLevel(decimal.ToInt32(dsns));

                // 時間
                setting.SetGTrgTime(10);

                // 回転の感度
                setting.SetPTrgLevel(20);

                // 回転の時間
                setting.SetPTrgTime(4);

                // 横軸補正
                decimal dcrs = this.nmrDtlCrs.Value * 100.0M;
                // Same hundredths scale as on load: 0.25 becomes 25.
                setting.SetGTrgCross(decimal.ToInt32(dcrs));

                // 進行方向補正
                setting.SetModAngle(false, decimal.ToInt32(this.nmrDtlAngle.Value));

                // 録音
                setting.SetRecSound((int)this.cmbRec.SelectedValue);

                // ブザー音量
                setting.SetBuzzAction((int)this.cmbBuzzerAction.SelectedValue);
                // The combo values come from Id columns typed as int, so the direct unboxing casts
                // match.
                setting.SetBuzzOperation((int)this.cmbBuzzerOperation.SelectedValue);
                setting.SetBuzzNoCard((int)this.cmbBuzzerNoCard.SelectedValue);

                // 画質モード
                setting.SetQualityMode((int)this.cmbBackCamera.SelectedValue, (int)this.cmbQuality.SelectedValue);

                // OUT
                try
                {
                    // Saving is followed by a read-back check, so a file that cannot be loaded
                    // back identically is not reported as written.
                    setting.Save(fn);

                    // 内容チェック
                    SettingInfo sw = new SettingInfo();
                    // The reloaded copy is compared with SettingInfo's own Equals against what was
                    // just saved.
                    sw.Load(fn);
                    if (!setting.Equals(sw))
                    {
                        // 失敗したので削除
                        try
                        {
                            // Deletion errors are ignored so that the warning below is still
                            // shown.
                            var fi = new FileInfo(fn);
                            fi.Delete();
                        }
                        catch
                        {
                        }
                        MessageBox.Show(this, "設定ファイルを書き込めません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        // Returns without setting DialogResult, so the dialog stays open and the
                        // user can try again.
                        return;
                    }
                    MessageBox.Show(this, "設定ファイルを書き込みました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    // Setting OK closes the modal dialog only after a verified write.
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // Save or load failures are logged the same way as in Dialog_Load. The dialog
                    // stays open with its values intact.
                    Loggers l = new Loggers();
                    l.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                    l.Debug(ex);
                    MessageBox.Show(this, "設定ファイルを書き込めません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// 感度入力の Validating イベントです。
        /// </summary>
        private void nmr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shared by the angle, sensitivity and cross-axis number boxes.
            if (sender is NumericUpDown)
            {
                NumericUpDown nmr = (NumericUpDown)sender;

                if (string.IsNullOrEmpty(nmr.Text))
                {
                    // When the user clears the box, the visible text is rebuilt from the unchanged
                    // Value, e.g. 0.45 shows as "0.45".
                    nmr.Text = nmr.Value.ToString("0.00");
                }
            }
        }
    }
}
