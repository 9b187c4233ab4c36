/*
 * Extends the WPF button with bindable size, header, image and two column widths. Setting
 * ImagePath wraps the source in a new Image element stored in Image, so either property can supply
 * the picture. The hiding Margin property does not space the button: a nonzero value is split into
 * LeftColumn and RightColumn and then reset to zero.
 */
namespace SolnoRia.ClientControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class ButtonSolnoRia : Button
    {
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(ControlSize), typeof(ButtonSolnoRia));

        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(object), typeof(ButtonSolnoRia));

        public static readonly DependencyProperty ImagePathProperty = DependencyProperty.Register(
            "ImagePath",
            typeof(ImageSource),
            typeof(ButtonSolnoRia),
            new FrameworkPropertyMetadata(OnImagePathChanged));

        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(ButtonSolnoRia));

        /// <summary>
        /// Registered under the name Margin but owned by this class, so it is separate from the
        /// inherited FrameworkElement margin that the new property hides.
        /// </summary>
        public static readonly DependencyProperty MarginProperty = DependencyProperty.Register(
            "Margin",
            typeof(Thickness),
            typeof(ButtonSolnoRia),
            new FrameworkPropertyMetadata(OnMarginPropertyChanged));

        /// <summary>
        /// Stays 0 until a nonzero Margin is applied or the column is set directly.
        /// </summary>
        public static readonly DependencyProperty LeftColumnProperty = DependencyProperty.Register("LeftColumn", typeof(double), typeof(ButtonSolnoRia), new PropertyMetadata(0d));

        public static readonly DependencyProperty RightColumnProperty = DependencyProperty.Register("RightColumn", typeof(double), typeof(ButtonSolnoRia), new PropertyMetadata(0d));

        public ControlSize Size
        {
            get
            {
                return (ControlSize)this.GetValue(SizeProperty);
            }

            set
            {
                this.SetValue(SizeProperty, value);
            }
        }

        public object Image
        {
            get
            {
                return this.GetValue(ImageProperty);
            }

            set
            {
                this.SetValue(ImageProperty, value);
            }
        }

        public ImageSource ImagePath
        {
            get
            {
                return (ImageSource)this.GetValue(ImagePathProperty);
            }

            set
            {
                this.SetValue(ImagePathProperty, value);
            }
        }

        /// <summary>
        /// Each change creates a fresh Image element; a null source still yields an Image, just one
        /// with no source.
        /// </summary>
        private static void OnImagePathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ButtonSolnoRia control = (ButtonSolnoRia)d;

            Image image = new Image();
            image.Source = (ImageSource)e.NewValue;
            control.Image = image;
        }

        public object Header
        {
            get
            {
                return this.GetValue(HeaderProperty);
            }

            set
            {
                this.SetValue(HeaderProperty, value);
            }
        }

        public new Thickness Margin
        {
            get
            {
                return (Thickness)this.GetValue(MarginProperty);
            }

            set
            {
                this.SetValue(MarginProperty, value);
            }
        }

        private static void OnMarginPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ButtonSolnoRia button = (ButtonSolnoRia)d;
            Thickness thickness = (Thickness)e.NewValue;

            // Resetting Margin at the end re-enters this callback with zero, and this check ends
            // that second pass; it also means setting a zero margin never clears the columns.
            if (thickness.Equals(new Thickness(0, 0, 0, 0)))
            {
                return;
            }

            // Only the horizontal sides are kept: Margin 4,2,8,2 gives LeftColumn 4 and
            // RightColumn 8, and the top and bottom values are dropped.
            button.LeftColumn = thickness.Left;
            button.RightColumn = thickness.Right;

            Thickness zeroThinkness = new Thickness(0, 0, 0, 0);
            button.Margin = zeroThinkness;
        }

        /// <summary>
        /// Written by OnMarginPropertyChanged from Margin.Left or set directly; whichever write
        /// comes last wins.
        /// </summary>
        public double LeftColumn
        {
            get
            {
                return (double)this.GetValue(LeftColumnProperty);
            }

            set
            {
                this.SetValue(LeftColumnProperty, value);
            }
        }

        /// <summary>
        /// Counterpart of LeftColumn, fed from Margin.Right.
        /// </summary>
        public double RightColumn
        {
            get
            {
                return (double)this.GetValue(RightColumnProperty);
            }

            set
            {
                this.SetValue(RightColumnProperty, value);
            }
        }
    }
}
