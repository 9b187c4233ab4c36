/*
 * Version 1.0.0 update step for the signage repository. UpdateLiteDB first fills in missing title
 * settings on every stored layout, then uploads a default PDF and three icon images into LiteDB
 * file storage under fixed ids. The title settings go under each component's "textStyle" property
 * value. A layout is written back only when at least one setting was added, so a rerun leaves
 * layouts that already have them untouched. A further private method adds matching title property
 * definitions to component definitions.
 */
using CoCon.Framework.UpdateLiteDB;
using LiteDB;
using System.Linq;
using CoCon.Framework.Extensions;
using CoCon.Signage.Models;

namespace CoCon.Signage.UpdateLiteDB
{
    public class UpdateLiteDB100 : IUpdateLiteDB
    {
        /// <summary>
        /// File storage keyed by string id; it receives the PDF and the three PNG images.
        /// </summary>
        private readonly ILiteStorage<string> _storage;
        private readonly ILiteCollection<SignageLayoutDetails> signageLayoutRepository;
        private readonly ILiteCollection<SignageComponent> signageComponentRepository;

        public string Name { get; }
        public System.Version Version => new System.Version("1.0.0");

        public UpdateLiteDB100(string repositoryName, ILiteCollection<SignageLayoutDetails> signageLayoutRepository, ILiteCollection<SignageComponent> signageComponentRepository, ILiteStorage<string> storage)
        {
            Name = repositoryName;
            this.signageLayoutRepository = signageLayoutRepository;
            this.signageComponentRepository = signageComponentRepository;
            _storage = storage;
        }

        /// <summary>
        /// The layout fix-up runs before the uploads. An exception in any step stops the steps
        /// after it.
        /// </summary>
        public void UpdateLiteDB()
        {
            UpdateTitltSettings();
            UpdateSignageDocument();
            AddVipIconDefault();
        }

        private void UpdateTitltSettings()
        {
            // ToList loads all layouts before any Update, so writes are not made while the query
            // is still being read.
            signageLayoutRepository.FindAll()
                .ToList()
                .ForEach(layout =>
                {
                    // One flag per layout, shared across all its pages and components; any of the
                    // three additions sets it.
                    bool isUpdated = false;

                    layout.Pages.ForEach(page =>
                    {
                        page.Components.ForEach(c =>
                        {
                            // Components without a textStyle value are skipped. Only the first
                            // value named textStyle is examined.
                            var textStyle = c.PropertyValues.FirstOrDefault(p => p.PropertyName == "textStyle");
                            if (textStyle != null)
                            {
                                var showTitle = textStyle.SubValues.FirstOrDefault(p => p.PropertyName == "showTitle");
                                if (showTitle == null)
                                {
                                    // Example: a textStyle holding only showTitle gains title
                                    // (null) and titleBackground, isUpdated becomes true, and the
                                    // layout is saved once.
                                    textStyle.SubValues.Add(new SignagePropertyValue { PropertyName = "showTitle", Value = "true" });
                                    isUpdated = true;
                                }

                                var title = textStyle.SubValues.FirstOrDefault(p => p.PropertyName == "title");
                                if (title == null)
                                {
                                    textStyle.SubValues.Add(new SignagePropertyValue { PropertyName = "title", Value = null });
                                    isUpdated = true;
                                }

                                var titleBackground = textStyle.SubValues.FirstOrDefault(p => p.PropertyName == "titleBackground");
                                if (titleBackground == null)
                                {
                                    textStyle.SubValues.Add(new SignagePropertyValue { PropertyName = "titleBackground", Value = "#EEEEEF" });
                                    isUpdated = true;
                                }
                            }
                        });
                    });

                    // Layouts where nothing was added are not rewritten.
                    if (isUpdated)
                    {
                        signageLayoutRepository.Update(layout);
                    }
                });
        }

        /// <summary>
        /// Adds showTitle, title and titleBackground definitions to a component's textStyle, but
        /// only when textStyle already has a sub-property whose name starts with "title". The
        /// defaults match those set on layouts, except title, which defaults to an empty string
        /// here rather than null.
        /// </summary>
        private void UpdateSignageComponents()
        {
            signageComponentRepository.FindAll()
                .ToList()
                .ForEach(c =>
                {
                    var count = 0;

                    var textStyle = c.Properties.FirstOrDefault(x => x.Name == "textStyle");
                    if (textStyle != null)
                    {
                        if (textStyle.SubProperties.Any(x => x.Name.StartsWith("title")))
                        {
                            var showTitle = textStyle.SubProperties.FirstOrDefault(x => x.Name == "showTitle");
                            if (showTitle == null)
                            {
                                textStyle.SubProperties.Add(new SignageComponentProperty { Name = "showTitle", GroupName = "textStyle", DefaultValue = "true", Type = "Boolean" });
                            }

                            var title = textStyle.SubProperties.FirstOrDefault(x => x.Name == "title");
                            if (title == null)
                            {
                                textStyle.SubProperties.Add(new SignageComponentProperty { Name = "title", GroupName = "textStyle", DefaultValue = "", Type = "String" });
                            }

                            var titleBackground = textStyle.SubProperties.FirstOrDefault(x => x.Name == "titleBackground");
                            if (titleBackground == null)
                            {
                                textStyle.SubProperties.Add(new SignageComponentProperty { Name = "titleBackground", GroupName = "textStyle", DefaultValue = "#EEEEEF", Type = "String" });
                            }
                        }
                    }

                    if (count > 0)
                    {
                        signageComponentRepository.Update(c);
                    }
                });
        }

        private void UpdateSignageDocument()
        {
            // The MemoryStream wraps the embedded resource bytes and is disposed once the upload
            // returns.
            using (var stream = new System.IO.MemoryStream(Properties.Resources.DefaultPdf))
            {
                _storage.Upload("DefaultPdf", "DefaultPdf.pdf", stream);
            }
        }

        private void AddVipIconDefault()
        {
            // Each embedded bitmap is encoded as PNG by the ToStream extension and stored with its
            // resource name as id.
            using (var bitmap = Properties.Resources.vipIcon)
            {
                _storage.Upload("vipIcon", "vipIcon.png", bitmap.ToStream(System.Drawing.Imaging.ImageFormat.Png));
            }
            using (var bitmap = Properties.Resources.normalVip)
            {
                _storage.Upload("normalVip", "normalVip.png", bitmap.ToStream(System.Drawing.Imaging.ImageFormat.Png));
            }
            using (var bitmap = Properties.Resources.activeVip)
            {
                _storage.Upload("activeVip", "activeVip.png", bitmap.ToStream(System.Drawing.Imaging.ImageFormat.Png));
            }
        }
    }
}
