using System;
using ColorSpaces;
using Colors.Models;
using DeviceNColors;
using Pdf.DeviceN;
using PdfFunctionCore;

namespace ColorConversions.DeviceN
{
    /// <summary>
    /// Single-component colour space that keeps the alternate space and tint function of the DeviceN
    /// colour space it wraps.
    /// DeviceNColorSpace reads its array with the layout of a Separation array (one name at element
    /// 1), and ColorSpaceObject.CreateFromPOS gives it the /DeviceN arrays; SeparationConversion has
    /// the other side of this crossing.
    /// </summary>
    internal class DeviceNConversion:ColorSpaceBase
    {
        private ColorSpaceBase alternate;
        private FunctionBase tintTransform;
        /// <summary>
        /// The alternate space and function are both built from the same source as the base, so
        /// they are set before the object is used.
        /// </summary>
        public DeviceNConversion(DeviceNColorSpace a):base(a)
        {
            SetAlternate((ColorSpaceBase.FromSource(a.Alternate)));
            SetTintTransform((FunctionBase.Create(a.GetTintTransform())));
        }

        /// <summary>
        /// A blank colour here is the single component at full value 1.
        /// </summary>
        public override ColorModel CreateBlank()
        {
            return new DeviceNColor(1d,this);
        }

        /// <summary>
        /// Only a one-element array is accepted; any other length throws, with the length added to
        /// the message.
        /// </summary>
        public override ColorModel CreateFromComponents(double[] x)
        {
            if (x.Length != 1)
            {
                throw new Exception
                    ("2499FoOiR5AvdAS6Mn5*)die&%".Replace("6", "N").Replace("*", "y").Replace("&", "x").
                        Replace("%", "m").Replace(")", "i").Replace("S", "I").Replace("8", "s").Replace("F", "Y").
                        Replace("5", "w").Replace("9", "p").Replace("2", "0").Replace("R", "L").Replace("&", "s")+ x.Length.ToString());
            }
            return new DeviceNColor(x[0],this);
        }

        public override int GetComponentCount()
        {
            return 1;
        }

        public override bool IsDeviceNConversion()
        {
            return true;
        }

        public ColorSpaceBase GetAlternate()
        {
            return alternate;
        }

        private void SetAlternate(ColorSpaceBase a){alternate = a;}

        public FunctionBase GetTintTransform()
        {
            return tintTransform;
        }

        private void SetTintTransform(FunctionBase a){tintTransform = a;}
    }
}
