/*
 * Draws a row of PaintModel items left to right on one Graphics. Each item gets either a fixed
 * width or a share of the width left after the fixed ones, and is placed in the top half, bottom
 * half or full height of the clip rectangle. Items with interference lines enabled and non-empty
 * text have their integer and decimal parts drawn in separate fonts and are then hatched with
 * parallel lines set by the model. An optional affix is drawn after each item. The shared Graphics
 * transform and smoothing mode, and the model's angle, can be changed by a call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ViceDisplay {
    /// <summary>
    /// 绘制图形函数
    /// </summary>
    public static class PaintFunc {
        /// <summary>
        /// 模型绘制图形
        /// </summary>
        /// <param name="Graphics"></param>
        /// <param name="ignoreWidth">忽略的总宽度，如果大于0则减少忽略后的计算显示部分，而不能直接使用剪辑后的Rectangle</param>
        /// <param name="ClipRectangle"></param>
        /// <param name="listModel"></param>
        public static void RePaint(Graphics Graphics, float ignoreWidth, Rectangle ClipRectangle, List<PaintModel> listModel) {
            // Positions start from x = 0 of the Graphics, not from ClipRectangle.X; a positive
            // ignoreWidth shifts the start right and shrinks the width that percentage items
            // share. Example: clip width 400 and ignoreWidth 40 give startX 40 and drawRectWidth
            // 360.
            float startX = 0;
            float drawRectWidth = ClipRectangle.Width;
            if (ignoreWidth > 0) {
                startX += ignoreWidth;
                drawRectWidth -= ignoreWidth;
            }
            float totalWidth = 0;
            foreach (PaintModel item in listModel) {
                if (!item.TextStyle.IsPecent) {
                    totalWidth += item.TextStyle.Width;
                }
            }
            foreach (PaintModel item in listModel) {
                float modelWidth = 0;
                if (item.TextStyle.IsPecent) {
                    // Width acts as a fraction of what the fixed items leave: with drawRectWidth
                    // 360, fixed widths totalling 160 and Width 0.5, the item gets (360 - 160) *
                    // 0.5 = 100.
                    modelWidth = Convert.ToSingle((drawRectWidth - totalWidth) * item.TextStyle.Width);
                }
                else {
                    modelWidth = item.TextStyle.Width;
                }

                RectangleF drawRect;

                int xOffset = item.DrawingInterferenceLine ? item.InterferenceLineOffsetLeft : 0;

                // Top and Bottom split the height by integer division, with the top part taking
                // the odd pixel: height 25 gives a 13-pixel top part and a 12-pixel bottom part
                // starting at Y + 13. Only the full-height case applies the interference-line left
                // offset.
                switch (item.TextStyle.Align) {
                    case TextAlign.Top:
                        drawRect = new RectangleF(startX, ClipRectangle.Y, modelWidth - item.PaddingRight, ClipRectangle.Height - (ClipRectangle.Height / 2));
                        break;
                    case TextAlign.Bottom:
                        drawRect = new RectangleF(startX, ClipRectangle.Y + ClipRectangle.Height - (ClipRectangle.Height / 2), modelWidth - item.PaddingRight, ClipRectangle.Height / 2);
                        break;
                    default:
                        drawRect = new RectangleF(startX + xOffset, ClipRectangle.Y, modelWidth - item.PaddingRight, ClipRectangle.Height);
                        break;
                }

                Graphics g = Graphics;

                SolidBrush brush = item.TextStyle.FontBrush;


                // This branch ignores TextStyle.TextFormat; the text goes at drawRect shifted by
                // OffsetX and OffsetY.
                if (item.DrawingInterferenceLine && item.InterferenceLineWeight > 0 && !string.IsNullOrEmpty(item.Text)) {
                    //测试字符串是否带小数点，如果带则整数使用标准字体，小数使用 DecimalsFont字体
                    //计算准备
                    string drawingText = item.Text;
                    string[] splitStr = drawingText.Split('.');
                    string decimalsText = splitStr.Length > 1 ? splitStr[1] : "";
                    // The first part keeps its point whenever the text contains one: "12.50" is
                    // drawn as "12." in TextFont and "50" in DecimalsFont, while "12." is drawn
                    // whole with no decimal part.
                    drawingText = (!string.IsNullOrEmpty(decimalsText) || drawingText.Contains(".")) ? splitStr[0] + "." : splitStr[0];
                    SizeF stringF = g.MeasureString(item.Text, item.TextStyle.TextFont);
                    SizeF beginStringF = g.MeasureString(drawingText, item.TextStyle.TextFont);
                    int drawingInterferenceLineCtrlW = ClipRectangle.Width;
                    // The hatching area is the full clip width by the measured height of the whole
                    // text, with coordinates taken from the Graphics origin rather than from
                    // drawRect.
                    int drawingInterferenceLineCtrlH = (int)stringF.Height;
                    RectangleF drawingTargetSizeRectF = new RectangleF(drawRect.X + item.OffsetX, drawRect.Y + item.OffsetY,
                        drawRect.Width, drawRect.Height);
                    //绘制文字
                    g.DrawString(drawingText, item.TextStyle.TextFont, brush, drawingTargetSizeRectF);

                    //绘制小数部分
                    if (!string.IsNullOrEmpty(decimalsText)) {
                        RectangleF decimalsRectF = new RectangleF(drawingTargetSizeRectF.X + beginStringF.Width,
                            drawingTargetSizeRectF.Y + item.DecimalsOffsetY,
                            drawingTargetSizeRectF.Width,
                            drawingTargetSizeRectF.Height);
                        g.DrawString(decimalsText, item.DecimalsFont, brush, decimalsRectF);
                    }

                    using (Pen pen = new Pen(item.TextStyle.FontBrush.Color, item.InterferenceLineWeight)) {
                        pen.DashStyle = item.InterferenceLineDashStyle;

                        int interferenceLineCtrlW = drawingInterferenceLineCtrlW - item.InterferenceLineOffsetLeft - item.InterferenceLineOffsetRight;

                        int automatchingOffsetLeft = 0;
                        //整体文字左移，干扰线占用空间
                        if (item.AutomatchingInterferenceLineSizeByText && stringF.Width > interferenceLineCtrlW) {
                            // When the text is wider than the line area, the hatch start moves
                            // left by the overflow plus the right offset: text width 300, clip
                            // width 280 and offsets of 10 on each side give an area of 260, a
                            // shift of 300 - 260 + 10 = 50 and a start at x = -40.
                            automatchingOffsetLeft = (int)(stringF.Width - interferenceLineCtrlW + item.InterferenceLineOffsetRight);
                        }

                        int spance = item.InterferenceLineSpace;
                        //开始位置
                        int currX = item.InterferenceLineOffsetLeft - automatchingOffsetLeft;
                        // The first segment spans one spacing in both x and y and ends at the
                        // bottom margin, so hatching begins in the lower left corner.
                        int currY = drawingInterferenceLineCtrlH - item.InterferenceLineOffsetBottom - spance;

                        int toX = item.InterferenceLineOffsetLeft + spance - automatchingOffsetLeft;
                        int toY = drawingInterferenceLineCtrlH - item.InterferenceLineOffsetBottom;

                        //控件边框宽度
                        int ctrlToX = 0;
                        ctrlToX = drawingInterferenceLineCtrlW - item.InterferenceLineOffsetRight;

                        //控件边框高度
                        int ctrlToY = item.InterferenceLineOffsetTop;
                        int targetHoldHeight = drawingInterferenceLineCtrlH;

                        // The clamped angle is written back into the model, so the stored value
                        // changes after the first paint.
                        if (item.InterferenceLineAngle > 90) {
                            item.InterferenceLineAngle = 90;
                        }

                        //x,y 与 toX, toY坐标偏移量补偿倾斜造成的差距值
                        int offsetAngleValue = item.InterferenceLineAngle - 45;
                        Matrix accessoriesMatrix = null;
                        int accessoriesOffsetX = 0;
                        // At 0 the first line runs horizontally to the right limit; at 90 it runs
                        // down from the top limit. The loop below then moves both ends up by one
                        // spacing for 0, giving horizontal lines, or both right for 90, giving
                        // vertical lines.
                        if (item.InterferenceLineAngle == 0 || item.InterferenceLineAngle == 90) {

                            if (item.InterferenceLineAngle == 0) {
                                toX = ctrlToX;
                                toY = currY;
                            }
                            else {
                                currY = ctrlToY;
                                toX = currX;
                            }

                            g.DrawLine(pen, new Point(currX, currY), new Point(toX, toY));
                        }
                        else {
                            if (offsetAngleValue != 0) {
                                accessoriesMatrix = new Matrix();
                                // For other angles the Graphics is rotated about the segment start
                                // by the angle's difference from 45, and a 45-degree segment is
                                // drawn inside that rotation.
                                accessoriesMatrix.RotateAt(offsetAngleValue, new Point(currX, currY), MatrixOrder.Append);
                                g.Transform = accessoriesMatrix;

                                if (item.InterferenceLineAngle < 60) {
                                    // The factor converts degrees to radians. The length is the
                                    // height below the start divided by tan(angle), but never less
                                    // than that height: height 40, bottom 5 and spacing 15 put the
                                    // start at y 20, leaving 15, and at 30 degrees 15 / 0.577
                                    // rounds to 26. Angles from 60 to 89 draw no first segment.
                                    accessoriesOffsetX = Convert.ToInt32((targetHoldHeight - currY - item.InterferenceLineOffsetBottom) / Math.Tan(item.InterferenceLineAngle * 0.0174532925199433));
                                    accessoriesOffsetX = accessoriesOffsetX < targetHoldHeight - currY - item.InterferenceLineOffsetBottom ? targetHoldHeight - currY - item.InterferenceLineOffsetBottom : accessoriesOffsetX;
                                    g.SmoothingMode = SmoothingMode.AntiAlias;
                                    g.DrawLine(pen, new Point(currX, currY), new Point(currX + accessoriesOffsetX, currY + accessoriesOffsetX));
                                }
                            }
                            else {
                                g.DrawLine(pen, new Point(currX, currY), new Point(toX, toY));
                            }
                        }

                        int defSpance = spance;

                        // The start point walks up the left side and then right along the top
                        // limit; the end point walks right along the bottom and then up the right
                        // limit, one spacing per pass, carrying any remainder round a corner. The
                        // spacing check stops a loop that would never move.
                        while (defSpance > 0 && (currX < ctrlToX || toY > ctrlToY)) {
                            //计算偏移X
                            if (offsetAngleValue < 0 && item.InterferenceLineAngle != 0) {
                                // For angles between 0 and 45, when the next step would reach the
                                // top limit the step grows by toY * tan(45 - angle).
                                spance = currY - spance > ctrlToY ? defSpance : defSpance + Convert.ToInt32(toY * Math.Tan(Math.Abs(offsetAngleValue) * 0.0174532925199433));
                            }
                            //判定
                            if (currY - spance > ctrlToY) {
                                currY -= spance;
                            }
                            else {
                                // Example with top limit 0 and spacing 15: from y 5 the step
                                // overshoots by 10, so currY becomes 0 and currX moves right by 15
                                // - 5 = 10. Passing the right limit ends the hatching.
                                currX += spance - (currY - ctrlToY);
                                if (currX > ctrlToX) break;
                                currY = ctrlToY;
                            }

                            if (toX + spance < ctrlToX) {
                                toX += spance;
                            }
                            else {
                                // The end point wraps the same way, and rising above the top limit
                                // ends the hatching.
                                toY -= spance - (ctrlToX - toX);
                                if (toY < ctrlToY) break;
                                toX = ctrlToX;
                            }

                            if (offsetAngleValue != 0 && item.InterferenceLineAngle != 0 && item.InterferenceLineAngle != 90) {
                                accessoriesMatrix = new Matrix();
                                accessoriesMatrix.RotateAt(offsetAngleValue, new Point(currX, currY), MatrixOrder.Append);
                                g.Transform = accessoriesMatrix;
                                accessoriesOffsetX = Convert.ToInt32((targetHoldHeight - currY - item.InterferenceLineOffsetBottom) / Math.Tan(item.InterferenceLineAngle * 0.0174532925199433));
                                accessoriesOffsetX = accessoriesOffsetX < targetHoldHeight - currY - item.InterferenceLineOffsetBottom ? targetHoldHeight - currY - item.InterferenceLineOffsetBottom : accessoriesOffsetX;
                                g.SmoothingMode = SmoothingMode.AntiAlias;
                                g.DrawLine(pen, new Point(currX, currY), new Point(currX + accessoriesOffsetX, currY + accessoriesOffsetX));
                            }
                            else {
                                g.DrawLine(pen, new Point(currX, currY), new Point(toX, toY));
                            }
                        }

                        // A rotated hatch leaves the Graphics with a fresh identity transform, so
                        // later items and the affix are not rotated; smoothing stays AntiAlias.
                        if (offsetAngleValue != 0 && item.InterferenceLineAngle != 0 && item.InterferenceLineAngle != 90) {
                            accessoriesMatrix = new Matrix();
                            g.Transform = accessoriesMatrix;
                        }
                    }
                }
                else {
                    g.DrawString(item.Text, item.TextStyle.TextFont, brush, drawRect, item.TextStyle.TextFormat);
                }

                // The affix uses its own TextStyle width and this item's height; startX advances
                // only by modelWidth, so no room is reserved for the affix in the row.
                if (item.AffixModel != null) {
                    // The affix is placed just after this item's own drawing rectangle.
                    RectangleF affixDrawRect = new RectangleF(drawRect.X + drawRect.Width, drawRect.Y, item.AffixModel.TextStyle.Width, drawRect.Height);
                    Graphics.DrawString(item.AffixModel.Text, item.AffixModel.TextStyle.TextFont, item.AffixModel.TextStyle.FontBrush, affixDrawRect, item.AffixModel.TextStyle.TextFormat);
                }

                startX += modelWidth;
            }
        }
    }
}
