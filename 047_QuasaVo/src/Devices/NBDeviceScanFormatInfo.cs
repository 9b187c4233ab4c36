/*
 * Wraps a native scan-format record in an immutable object. The internal constructor copies each
 * field of the native data, and ToString shows the size as WidthxHeight and the resolution as
 * HorizontalxVertical dpi. Equality and hashing use only Format and FormatType, so two infos that
 * differ only in position, size, resolution or FormatTag compare equal.
 */
using System;

namespace QuasaVo.Devices
{
	/// <summary>
	/// Provides information about scan.
	/// </summary>
	public class NBDeviceScanFormatInfo : IEquatable<NBDeviceScanFormatInfo>
	{
		
		#region Public properties

		public NBDeviceScanFormat Format { get; }

		public NBDeviceScanFormatType FormatType { get; }

		public uint Left { get; }

		public uint Bottom { get; }

		public uint Width { get; }

		public uint Height { get; }

		public uint HorizontalResolution { get; }

		public uint VerticalResolution { get; }

		public byte FormatTag { get; }

		#endregion
		#region Constructors

		internal NBDeviceScanFormatInfo(NBDeviceScanFormatInfoData scanFormatInfo)
		{
			Format = scanFormatInfo.eScanFormat;
			FormatType = scanFormatInfo.eScanFormatType;
			Left = scanFormatInfo.uiLeft;
			Bottom = scanFormatInfo.uiBottom;
			Width = scanFormatInfo.uiWidth;
			Height = scanFormatInfo.uiHeight;
			HorizontalResolution = scanFormatInfo.uiHorizontalResolution;
			VerticalResolution = scanFormatInfo.uiVerticalResolution;
			FormatTag = scanFormatInfo.uiFormatTag;
		}

		#endregion
		public override string ToString()
		{
			return $"{Format} ({FormatType}): {Width}x{Height} ({HorizontalResolution}x{VerticalResolution} dpi)";
		}

		/// <summary>
		/// Returns false for a null other, because other?.Format is then a null nullable value,
		/// which never equals Format.
		/// </summary>
		public bool Equals(NBDeviceScanFormatInfo other)
		{
			if (Format == other?.Format && FormatType == other?.FormatType)
				return true;
			return false;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (ReferenceEquals(this, obj))
				return true;

			// Requires the exact runtime type, so a derived-class instance never equals a base
			// instance through this overload.
			if (obj.GetType() != GetType())
				return false;

			return Equals(obj as NBDeviceScanFormatInfo);
		}

		public override int GetHashCode()
		{
			// Hashes the same two fields that Equals compares, so infos that compare equal get the
			// same hash. Example: Format 1 and FormatType 2 give (5161 ^ 1) * 397 ^ 2 = 2048522,
			// and the long result is truncated to int.
			return unchecked((int)((13L * 397 ^ (int)Format) * 397 ^ (int)FormatType));
		}
	}
}
