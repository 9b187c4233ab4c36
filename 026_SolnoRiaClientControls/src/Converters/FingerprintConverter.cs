/*
 * Turns a device, a collection of stored fingerprints and a finger index into a brush that colours
 * a finger by its template quality, for a WPF multi-binding. Convert finds the entry with the
 * matching Index, decodes its hex Data with StringToByteArray, loads the bytes as a template
 * through a context built on the device, and passes the template to GetQuality, which maps the
 * score to a colour. Missing input yields gray, and conversion back is not supported.
 */
using QuasaVo.Biometrics;
using QuasaVo.Devices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using FingerprintData = SolnoRia.DataAccess.FingerprintData;

namespace SolnoRia.ClientControls.Converters
{
    using SolnoRia.ClientFramework.Service;
    public class FingerprintConverter : IMultiValueConverter
    {
        /// <summary>
        /// The values must be the device, the fingerprint collection and an int index, in that
        /// order; the casts throw if the first or third item has another type.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            SolidColorBrush defaultValue = new SolidColorBrush((Color)ColorConverter.ConvertFromString("Gray"));
            NBDevice device = (NBDevice)values[0];
            object fingerprintCollection = values[1];
            int index = (int)values[2];
            NBBiometricsContext bioContext = new NBBiometricsContext(device);

            // No collection or a zero index returns the gray default before any lookup or template
            // loading.
            if (fingerprintCollection == null || index == 0)
            {
                return defaultValue;
            }

            // A collection of any other type leaves list null, which also falls through to gray.
            IList<FingerprintData> list = fingerprintCollection as IList<FingerprintData>;
            int number;
            if (int.TryParse(index.ToString(), out number) && list != null)
            {
                // SingleOrDefault throws if two entries share the same Index.
                FingerprintData fp = list.SingleOrDefault(x => x.Index == number);
                if (fp == null)
                {
                    return defaultValue;
                }
                byte[] tempTemplate = StringToByteArray(fp.Data);
                NBBiometricsTemplate template = bioContext.LoadTemplate(NBBiometricsTemplateType.Iso, tempTemplate);
                return GetQuality(template);
            }
            else
            {
                return defaultValue;
            }
        }

        public object GetQuality(NBBiometricsTemplate template)
        {
            Color greenColor = (Color)ColorConverter.ConvertFromString("DarkGreen");
            Color grayColor = (Color)ColorConverter.ConvertFromString("Gray");
            Color redColor = (Color)ColorConverter.ConvertFromString("Red");
            Color yellowgreenColor = (Color)ColorConverter.ConvertFromString("GreenYellow");
            Color limegreenColor = (Color)ColorConverter.ConvertFromString("LimeGreen");
            SolidColorBrush green = new SolidColorBrush(greenColor);
            SolidColorBrush gray = new SolidColorBrush(grayColor);
            SolidColorBrush red = new SolidColorBrush(redColor);
            SolidColorBrush yellowgreen = new SolidColorBrush(yellowgreenColor);
            SolidColorBrush limegreen = new SolidColorBrush(limegreenColor);

            if (template == null)
            {
                return gray;
            }

            var quality = template.Quality;

            // The bands are half-open: 39 is red, 40 to 59 is GreenYellow, 60 to 79 is LimeGreen,
            // and 80 or above is DarkGreen.
            if(quality < 40)
            {
                return red;
            }
            else if(quality >= 40 && quality < 60)
            {
                return yellowgreen;
            }
            else if(quality >= 60 && quality < 80)
            {
                return limegreen;
            }
            else
            {
                return green;
            }
        }

        /// <summary>
        /// Each pair of hex digits becomes one byte, so "0AFF" becomes {0x0A, 0xFF}; an odd-length
        /// string throws on its final lone digit.
        /// </summary>
        public byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => System.Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
