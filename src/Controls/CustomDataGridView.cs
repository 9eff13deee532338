/*
 * Shows a grid whose columns are not generated from the data. OnSelectionChanged keeps the current
 * and previous selected row so that SelectBeforeRow can move the selection back. DBNull cells in
 * image columns are shown as empty.
 */
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 一覧のグリッド。列は自動で作らず、直前に選択していた行へ戻せる
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        /// <summary> 選択中の行 </summary>
        private int currentRowIndex = -1;

        /// <summary> 直前に選択していた行 </summary>
        private int beforeRowIndex = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomDataGridView()
        {
            AutoGenerateColumns = false;
        }

        /// <summary>
        /// スクロールバーを行数と表示領域に合わせ直す
        /// </summary>
        public void updateScrollBar()
        {
            // PerformLayout recomputes the layout, including the scroll bars, and Invalidate
            // repaints it.
            PerformLayout();
            Invalidate();
        }

        /// <summary>
        /// 直前に選択していた行を選択し直す（選択し直すと直前の行が変わるので、先に番号を取っておく）
        /// </summary>
        public void SelectBeforeRow()
        {
            int index = beforeRowIndex;
            // Out-of-range indices, including -1 when no earlier row exists, are ignored; Cells[0]
            // needs at least one column.
            if (index >= 0 && index < Rows.Count)
            {
                CurrentCell = Rows[index].Cells[0];
                Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// 画像の列の DBNull は画像なしとして表示する（Mono は DBNull を画像へ変換しようとして例外になる）
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // Setting FormattingApplied stops the grid from converting the value any further.
            if (e.Value is System.DBNull && Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                e.Value = null;
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// 選択が変わったときに直前の行を覚える
        /// </summary>
        protected override void OnSelectionChanged(System.EventArgs e)
        {
            // Only a change of row counts, so moving between cells of the same row keeps the
            // history.
            if (CurrentRow != null && CurrentRow.Index != currentRowIndex)
            {
                beforeRowIndex = currentRowIndex;
                currentRowIndex = CurrentRow.Index;
            }
            base.OnSelectionChanged(e);
        }
    }
}
