/*
 * Defines the image sign element, named "Image", with one String setting for an image resource id;
 * its default is an empty string.
 */
using CoCon.Signage.Models;
using System;
using System.Collections.Generic;

namespace CoCon.Signage.Components
{
    public class ImageComponent : SignageComponent
    {
        public ImageComponent() : base()
            {
            Name = "Image";
            Properties = new List<SignageComponentProperty>()
            {
                new SignageComponentProperty(){Name="imageResourceId", Type=SignageComponentPropertyType.String.ToString(), DefaultValue=""},
            };
        }
    }
}
