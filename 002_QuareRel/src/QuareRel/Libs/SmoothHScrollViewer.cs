/*
 * A horizontal scroll viewer that exposes its offset as the MyOffset dependency property, so the
 * offset can be animated or bound; each change is forwarded to ScrollToHorizontalOffset.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuareRel.Libs;

public class SmoothHScrollViewer : ScrollViewer
{
    public static readonly DependencyProperty MyOffsetProperty =
        DependencyProperty.Register("MyOffset", typeof(double), typeof(SmoothHScrollViewer),
            new PropertyMetadata(OnMyOffsetChanged));

    public double MyOffset
    {
        get { return (double)GetValue(HorizontalOffsetProperty); }
        set { ScrollToHorizontalOffset(value); }
    }

    private static void OnMyOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((SmoothHScrollViewer)d).MyOffset = (double)e.NewValue;
    }
}
