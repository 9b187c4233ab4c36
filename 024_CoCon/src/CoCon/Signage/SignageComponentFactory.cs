namespace CoCon.Signage
{
    #region Imports

    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    using Framework.Extensions;

    using LiteDB;

    using Models;

    #endregion

    /// <summary>
    /// The signage component factory.
    /// </summary>
    public class SignageComponentFactory
    {
        #region Fields

        /// <summary>
        /// The injected LiteDB resource storage repository.
        /// </summary>
        private readonly ILiteStorage<string> _storage;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SignageComponentFactory"/> class.
        /// </summary>
        /// <param name="storage">
        /// The LiteDB resource storage repository.
        /// </param>
        public SignageComponentFactory(ILiteStorage<string> storage)
        {
            this._storage = storage;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Creates a signage component based on a specific type and icon.
        /// </summary>
        /// <typeparam name="T">
        /// The Signage Component type.
        /// </typeparam>
        /// <param name="icon">
        /// The icon.
        /// </param>
        /// <returns>
        /// Returns the created strongly typed Signage Component (T).
        /// </returns>
        public T CreateComponent<T>(Bitmap icon) where T : SignageComponent
        {
            // Each icon is stored as PNG under a fresh GUID, with the component type name as the
            // file name. Every call adds a new file, even for the same icon and type.
            var fileInfo = this._storage.Upload(Guid.NewGuid().ToString(), typeof(T).Name, icon.ToStream(ImageFormat.Png));
            var component = Activator.CreateInstance<T>();
            // The component keeps only the storage id of the icon, not the image data itself.
            component.IconResourceId = fileInfo.Id;
            return component;
        }

        #endregion
    }
}
