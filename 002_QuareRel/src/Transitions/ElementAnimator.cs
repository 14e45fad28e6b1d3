/*
 * Static helpers that animate a FrameworkElement's opacity and position with WPF animations.
 * FadeIn and FadeOut run a one-child Storyboard on Opacity. FadeOut then waits the same duration
 * and sets Visibility to Hidden. The slide methods start an opacity animation from 0 and,
 * alongside it, put a fresh TranslateTransform on the element and animate its X or Y from a fixed
 * offset. Only FadeIn and SlideInFromRight set the element Visible; the other slides assume it
 * already is.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Transitions;

internal class ElementAnimator
{
    /// <summary>
    /// Returns to the caller at the first await, so the element is still Visible when the call
    /// returns, and becomes Hidden about millisecondsDuration later.
    /// </summary>
    public static async void FadeOut(FrameworkElement element, int millisecondsDuration)
    {
        Storyboard storyboard = new Storyboard();
        DoubleAnimation fade = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(millisecondsDuration),
            From = 1.0,
            To = 0.0
        };
        Storyboard.SetTarget(fade, element);
        Storyboard.SetTargetProperty(fade, new PropertyPath(UIElement.OpacityProperty));
        storyboard.Children.Add(fade);
        storyboard.Begin();
        // The delay runs alongside the storyboard rather than waiting for its Completed event; the
        // default HoldEnd fill keeps Opacity at 0 after it ends.
        await Task.Delay(millisecondsDuration);
        element.Visibility = Visibility.Hidden;
    }

    public static void FadeIn(FrameworkElement element, int fadeDuration)
    {
        // Made Visible before the animation starts, so a Hidden element left by FadeOut can be
        // seen fading from 0 to 1.
        element.Visibility = Visibility.Visible;
        Storyboard storyboard = new Storyboard();
        DoubleAnimation fade = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(fadeDuration),
            From = 0.0,
            To = 1.0
        };
        Storyboard.SetTarget(fade, element);
        Storyboard.SetTargetProperty(fade, new PropertyPath(UIElement.OpacityProperty));
        storyboard.Children.Add(fade);
        storyboard.Begin();
    }

    /// <summary>
    /// With no To, the fade runs from 0 to the element's base Opacity.
    /// </summary>
    public static void SlideInFromRight(FrameworkElement element, int fadeDuration, int slideDuration)
    {
        element.Visibility = Visibility.Visible;
        Storyboard storyboard = new Storyboard();
        DoubleAnimation fade = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(fadeDuration),
            From = 0.0
        };
        Storyboard.SetTarget(fade, element);
        Storyboard.SetTargetProperty(fade, new PropertyPath(UIElement.OpacityProperty));
        storyboard.Children.Add(fade);
        storyboard.Begin();
        // A new transform with X = 0 replaces any existing RenderTransform, so earlier transforms
        // on the element are dropped.
        TranslateTransform translate = new TranslateTransform();
        element.RenderTransform = translate;
        DoubleAnimation slide = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(slideDuration),
            From = 250.0
        };
        // With no To, X runs from 250 to the base value 0; for slideDuration 400 the element moves
        // 250 units left over 400 ms and ends in its layout position.
        translate.BeginAnimation(TranslateTransform.XProperty, slide);
    }

    public static void SlideInFromLeft(FrameworkElement element, int fadeDuration, int slideDuration)
    {
        Storyboard storyboard = new Storyboard();
        DoubleAnimation fade = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(fadeDuration),
            From = 0.0
        };
        Storyboard.SetTarget(fade, element);
        Storyboard.SetTargetProperty(fade, new PropertyPath(UIElement.OpacityProperty));
        storyboard.Children.Add(fade);
        storyboard.Begin();
        TranslateTransform translate = new TranslateTransform();
        element.RenderTransform = translate;
        DoubleAnimation slide = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(slideDuration),
            From = -50.0
        };
        // X runs from -50 to 0, so the element enters from 50 units to the left of its place.
        translate.BeginAnimation(TranslateTransform.XProperty, slide);
    }

    public static void SlideInFromTop(FrameworkElement element, int fadeDuration, int slideDuration)
    {
        Storyboard storyboard = new Storyboard();
        DoubleAnimation fade = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(fadeDuration),
            From = 0.0
        };
        Storyboard.SetTarget(fade, element);
        Storyboard.SetTargetProperty(fade, new PropertyPath(UIElement.OpacityProperty));
        storyboard.Children.Add(fade);
        storyboard.Begin();
        TranslateTransform translate = new TranslateTransform();
        element.RenderTransform = translate;
        DoubleAnimation slide = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(slideDuration),
            From = -50.0
        };
        // Y runs from -50 to 0, so the element drops 50 units down into place.
        translate.BeginAnimation(TranslateTransform.YProperty, slide);
    }

    public static void SlideInFromBottom(FrameworkElement element, int fadeDuration, int slideDuration)
    {
        Storyboard storyboard = new Storyboard();
        DoubleAnimation fade = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(fadeDuration),
            From = 0.0
        };
        Storyboard.SetTarget(fade, element);
        Storyboard.SetTargetProperty(fade, new PropertyPath(UIElement.OpacityProperty));
        storyboard.Children.Add(fade);
        storyboard.Begin();
        TranslateTransform translate = new TranslateTransform();
        element.RenderTransform = translate;
        DoubleAnimation slide = new DoubleAnimation
        {
            Duration = TimeSpan.FromMilliseconds(slideDuration),
            From = 50.0
        };
        // Y runs from 50 to 0, so the element rises 50 units up into place.
        translate.BeginAnimation(TranslateTransform.YProperty, slide);
    }
}
