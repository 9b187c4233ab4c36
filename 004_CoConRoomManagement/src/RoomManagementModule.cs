/*
 * Registers the room-management services with Autofac and, on start-up, makes sure the two default
 * nameplate layouts named in the nameplate settings really exist. For both room and meeting
 * nameplates, it checks the stored layout id against the layouts the nameplate controller reports.
 * If none matches, it reuses a layout with the default name or creates one, then stores and saves
 * that id. Start resolves NameplatesController from the container, so that type must be resolvable
 * there.
 */
using Autofac;
using CoCon.Framework;
using CoCon.Framework.Connection;
using CoCon.Framework.Legacy;
using BelroVik.Nameplates;
using BelroVik.Nameplates.Models;
using CoCon.RoomManagement.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Nameplates = BelroVik.Nameplates;

namespace CoCon.RoomManagement
{
    public class RoomManagementModule: ModuleBase
    {
        /// <summary>
        /// These names are used both to create the defaults and to find them again. Renaming one
        /// makes an existing default unfindable by name, so a stale stored id leads to a second
        /// layout being created.
        /// </summary>
        public const string DefaultRoomNameplateName = "Default Room Nameplate";
        public const string DefaultRoomNameplateTemplateLayoutId = "FullFrame";
        public const string DefaultMeetingNameplateName = "Default Meeting Nameplate";
        public const string DefaultMeetingNameplateTemplateLayoutId = "FullFrame";

        /// <summary>
        /// All registrations except the event listener use Autofac's default lifetime, so each
        /// resolve gets a fresh instance.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<RoomConfigurationTranslator>();
            builder.RegisterType<SeatControlErsModule>();
            builder.RegisterType<RoomConfigurationService>().As<IRoomConfigurationService>();

            builder.RegisterType<RoomsController>();
            // AutoActivate builds the listener as soon as the container is built, and
            // SingleInstance keeps that one object for the container's lifetime, so it exists even
            // if nothing resolves it.
            builder.RegisterType<RoomConfigurationEventListener>()
                .AutoActivate()
                .SingleInstance();
        }

        public override void Start(IApplicationContext context)
        {
            var nameplateService = context.Container.Resolve<NameplatesController>();

            // The room default is handled first; an exception there stops the meeting default from
            // being checked.
            SaveDefaultRoomNameplate(nameplateService);
            SaveDefaultMeetingNameplate(nameplateService);
        }

        /// <summary>
        /// Example: the stored id names a layout that was deleted, so no id matches. A layout named
        /// Default Room Nameplate is then reused if present, or else created, and its id becomes
        /// the new stored default.
        /// </summary>
        private void SaveDefaultRoomNameplate(NameplatesController nameplateService)
        {
            var defaultNameplateGuid = Nameplates.Properties.Settings.Default.DefaultNameplateLayoutId;
            var roomNameplateLayouts = nameplateService.GetNameplateLayouts(NameplateLayoutType.RoomNameplate);

            // This compares text: the Guid is formatted in its standard lowercase hyphenated form,
            // so a layout id written differently, such as in upper case, never matches.
            var nameplateLayoutExists = roomNameplateLayouts.Any(x => x.Id == defaultNameplateGuid.ToString());

            if (!nameplateLayoutExists)
            {
                var defaultNameplate = roomNameplateLayouts.FirstOrDefault(x => x.Name == DefaultRoomNameplateName);
                if (defaultNameplate == null)
                    defaultNameplate = CreateDefaultNameplate(nameplateService);

                // Guid.Parse throws if the layout id is not GUID text. Save writes the setting so
                // that later starts and the room queries see it.
                Nameplates.Properties.Settings.Default.DefaultNameplateLayoutId = Guid.Parse(defaultNameplate.Id);
                Nameplates.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// The same fix-up for meeting nameplates, using the OnWordNameplate layout type; the name
        /// lookup asks the controller for the layouts again instead of reusing the list.
        /// </summary>
        private void SaveDefaultMeetingNameplate(NameplatesController nameplateService)
        {
            var defaultNameplateGuid = Nameplates.Properties.Settings.Default.DefaultMeetingNameplateLayoutId;
            var meetingNameplateLayouts = nameplateService.GetNameplateLayouts(NameplateLayoutType.OnWordNameplate);

            var nameplateLayoutExists = meetingNameplateLayouts.Any(x => x.Id == defaultNameplateGuid.ToString());

            if (!nameplateLayoutExists)
            {
                var defaultNameplate = nameplateService.GetNameplateLayouts(NameplateLayoutType.OnWordNameplate).FirstOrDefault(x => x.Name == DefaultMeetingNameplateName);
                if (defaultNameplate == null)
                    defaultNameplate = CreateDefaultMeetingNameplate(nameplateService);

                Nameplates.Properties.Settings.Default.DefaultMeetingNameplateLayoutId = Guid.Parse(defaultNameplate.Id);
                Nameplates.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// One row of height 100, one column of width 100 and a single block at row 0, column 0
        /// spanning one cell, so the block covers the whole grid. The block sets an image resource
        /// id but no text.
        /// </summary>
        private NameplateLayoutDetails CreateDefaultNameplate(NameplatesController nameplateService)
        {
            return nameplateService.CreateNameplateLayout(new NameplateLayoutData
            {
                Name = DefaultRoomNameplateName,
                Type = NameplateLayoutType.RoomNameplate,
                FrontSide = new NameplateLayoutSide
                {
                    TemplateLayoutId = DefaultRoomNameplateTemplateLayoutId,
                    Rows = new List<NameplateLayoutRow>
                    {
                        new NameplateLayoutRow
                        {
                            Height = 100
                        }
                    },
                    Columns = new List<NameplateLayoutColumn>
                    {
                        new NameplateLayoutColumn
                        {
                            Width = 100
                        }
                    },
                    ContentBlocks = new List<NameplateLayoutContentBlock>
                    {
                        new NameplateLayoutContentBlock
                        {
                            Row = 0,
                            Column = 0,
                            RowSpan = 1,
                            ColumnSpan = 1,
                            ImageResourceId = ""
                        }
                    }
                }
            });
        }

        /// <summary>
        /// The same one-cell grid as the room default, but the block holds centred text with first
        /// and last name placeholders, auto-sized in Arial, instead of an image.
        /// </summary>
        private static NameplateLayoutDetails CreateDefaultMeetingNameplate(NameplatesController nameplateService)
        {
            return nameplateService.CreateNameplateLayout(new NameplateLayoutData
            {
                Name = DefaultMeetingNameplateName,
                Type = NameplateLayoutType.OnWordNameplate,
                FrontSide = new NameplateLayoutSide
                {
                    TemplateLayoutId = DefaultMeetingNameplateTemplateLayoutId,
                    Rows = new List<NameplateLayoutRow>
                    {
                        new NameplateLayoutRow
                        {
                            Height = 100
                        }
                    },
                    Columns = new List<NameplateLayoutColumn>
                    {
                        new NameplateLayoutColumn
                        {
                            Width = 100
                        }
                    },
                    ContentBlocks = new List<NameplateLayoutContentBlock>
                    {
                        new NameplateLayoutContentBlock
                        {
                            Row = 0,
                            Column = 0,
                            RowSpan = 1,
                            ColumnSpan = 1,
                            HorizontalContentAlignment = HorizontalContentAlignment.Center,
                            Text = new NameplateLayoutContentText
                            {
                                Format = "{firstName} {lastName}",
                                AutoSize = true,
                                FontFamily = "Arial"
                            }
                        }
                    }
                }
            });
        }
    }
}
