/*
 * Declares the header, cell and selected-cell images a grid column exposes, each editable in the
 * designer under one custom category.
 */
using System.Drawing;
using System.ComponentModel;

namespace SportsDriveRecorder.Interface
{
    public interface IDataGridViewColumn
    {
        /// <summary>
        /// With a null default, the designer writes out only images that were set.
        /// </summary>
        [Browsable(true), Category("QTENカスタム"), Description("列ヘッダーに表示されるイメージです。"),
         DefaultValue(null)]
        Image ImageHeader { get; set; }

        [Browsable(true), Category("QTENカスタム"), Description("セルに表示されるイメージです。"),
         DefaultValue(null)]
        Image ImageCell { get; set; }

        [Browsable(true), Category("QTENカスタム"), Description("選択された状態でセルに表示されるイメージです。"),
         DefaultValue(null)]
        Image ImageCellSelected { get; set; }
    }




}
