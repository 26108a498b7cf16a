/*
 * Lays out children left to right and starts a new line when the next child would pass the width,
 * adding Spacing after each child. Changing Spacing triggers a new measure. ArrangeOverride
 * repeats the measure pass's break rule, first collecting line heights and then placing each child
 * bottom-aligned in its line. Both passes must use the same break test so that line indices match.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Generic;
using Syviria.MeCab;
using Syviria;


namespace Syviria
{
    public class FuriganaWrapPanel : Panel
    {
        public static readonly DependencyProperty SpacingProperty =
           DependencyProperty.Register(nameof(Spacing), typeof(double), typeof(FuriganaWrapPanel),
               new PropertyMetadata(0.0, (d, e) => ((FuriganaWrapPanel)d).InvalidateMeasure()));

        public double Spacing
        {
            get => (double)GetValue(SpacingProperty);
            set => SetValue(SpacingProperty, value);
        }

        /// <summary>
        /// A line breaks only when it already holds something, so a child wider than the available
        /// width still gets a line of its own. For example, with width 100, spacing 0 and three
        /// 40-wide children, the third breaks to a second line because 80 + 40 &gt; 100.
        /// </summary>
        protected override Windows.Foundation.Size MeasureOverride(Windows.Foundation.Size availableSize)
        {
            double currentX = 0;
            double currentLineHeight = 0; // 当前行最大字符高度
            double maxLineWidth = 0;
            double totalHeight = 0;
            double spacing = Spacing;

            foreach (UIElement child in Children)
            {
                child.Measure(availableSize);
                var size = child.DesiredSize;

                // 换行判断
                if (currentX > 0 && currentX + size.Width > availableSize.Width)
                {
                    totalHeight += currentLineHeight;
                    currentX = 0;
                    currentLineHeight = 0;
                }

                currentX += size.Width + spacing;
                currentLineHeight = Math.Max(currentLineHeight, size.Height);
                // Spacing is subtracted back out so that the trailing gap after the last child is
                // not counted in the line's width.
                maxLineWidth = Math.Max(maxLineWidth, currentX - spacing);
            }

            totalHeight += currentLineHeight;
            // Reports the full available width unless it is infinite, in which case the widest
            // line is reported.
            return new Windows.Foundation.Size(
                double.IsInfinity(availableSize.Width) ? maxLineWidth : availableSize.Width,
                totalHeight
            );
        }

        protected override Windows.Foundation.Size ArrangeOverride(Windows.Foundation.Size finalSize)
        {
            double currentX = 0;
            double currentY = 0;
            double currentLineHeight = 0; // 当前行高度
            double spacing = Spacing;

            // 第一遍：计算每行高度
            var lineHeights = new List<double>();
            double lineHeight = 0;
            double x = 0;
            foreach (UIElement child in Children)
            {
                var size = child.DesiredSize;
                // Breaks against finalSize, which can differ from the width used during measure,
                // so the line count here can differ from the one measured.
                if (x > 0 && x + size.Width > finalSize.Width)
                {
                    lineHeights.Add(lineHeight);
                    x = 0;
                    lineHeight = 0;
                }
                x += size.Width + spacing;
                lineHeight = Math.Max(lineHeight, size.Height);
            }
            lineHeights.Add(lineHeight);

            // 第二遍：排列
            int lineIndex = 0;
            currentLineHeight = lineHeights.Count > 0 ? lineHeights[0] : 0;

            foreach (UIElement child in Children)
            {
                var size = child.DesiredSize;

                if (currentX > 0 && currentX + size.Width > finalSize.Width)
                {
                    currentY += currentLineHeight;
                    currentX = 0;
                    lineIndex++;
                    currentLineHeight = lineIndex < lineHeights.Count ? lineHeights[lineIndex] : 0;
                }

                // 字符底部对齐于行内
                double y = currentY + (currentLineHeight - size.Height);
                child.Arrange(new Windows.Foundation.Rect(currentX, y, size.Width, size.Height));

                currentX += size.Width + spacing;
            }

            return finalSize;
        }
    }
}
