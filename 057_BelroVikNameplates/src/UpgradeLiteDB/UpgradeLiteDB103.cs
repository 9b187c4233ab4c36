/*
 * Upgrades the nameplate layout collection to version 1.0.3 by adding four default three-line
 * layouts. It reads the stored Template-type layouts once. It then inserts each default layout
 * whose Id is not among them. If no template is stored, the collection is left unchanged.
 */
using CoCon.Framework.UpdateLiteDB;
using BelroVik.Nameplates.Models;
using LiteDB;
using System.Linq;

namespace BelroVik.Nameplates.UpgradeLiteDB
{
    /// <summary>
    /// Upgrade LiteDB to Version 1.0.3
    /// </summary>
    public class UpgradeLiteDB103 : IUpdateLiteDB
    {

        private readonly ILiteCollection<NameplateLayoutDetails> _nameplateRepository;

        /// <inheritdoc/>
        public string Name { get; }

        /// <inheritdoc/>
        public System.Version Version => new System.Version("1.0.3");

        /// <summary>
        /// Name is supplied by the caller, while Version is always 1.0.3.
        /// </summary>
        public UpgradeLiteDB103(string repositoryName, ILiteCollection<NameplateLayoutDetails> nameplateRepository)
        {
            Name = repositoryName;

            _nameplateRepository = nameplateRepository;
        }

        /// <inheritdoc/>
        public void UpdateLiteDB()
        {
            // The list is built once so that the four Id checks below all read the same in-memory
            // snapshot.
            var layouts = _nameplateRepository.Find(x => x.Type == NameplateLayoutType.Template).ToList();

            // With no stored templates at all, nothing is inserted.
            if (layouts.Any())
            {
                // Each default is inserted only when no stored template has the same Id string.
                if (!layouts.Any(x => x.Id.Equals(DefaultNameplateLayouts.ThreeLinesSplitFrameLayout.Id)))
                {
                    _nameplateRepository.Insert(DefaultNameplateLayouts.ThreeLinesSplitFrameLayout);
                }

                if (!layouts.Any(x => x.Id.Equals(DefaultNameplateLayouts.ThreeLinesGraphicLeftLayout.Id)))
                {
                    _nameplateRepository.Insert(DefaultNameplateLayouts.ThreeLinesGraphicLeftLayout);
                }

                if (!layouts.Any(x => x.Id.Equals(DefaultNameplateLayouts.ThreeLinesGraphicRightLayout.Id)))
                {
                    _nameplateRepository.Insert(DefaultNameplateLayouts.ThreeLinesGraphicRightLayout);
                }

                if (!layouts.Any(x => x.Id.Equals(DefaultNameplateLayouts.ThreeLinesWingsLayout.Id)))
                {
                    _nameplateRepository.Insert(DefaultNameplateLayouts.ThreeLinesWingsLayout);
                }
            }
        }
    }
}
