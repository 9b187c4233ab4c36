namespace QuasaVo.Biometrics
{
    using global::System;

    /// <summary>
    /// <para>Provides information about template type.</para>
    /// </summary>
    public class NBBiometricsTemplateTypeInfo : IEquatable<NBBiometricsTemplateTypeInfo>
    {
        #region Properties
        public NBBiometricsTemplateType TemplateType
        {
            get;
            private set;
        }

        public Boolean IsExtractionSupported
        {
            get;
            private set;
        }

        public Boolean IsVerificationSupported
        {
            get;
            private set;
        }

        public Boolean IsIdentificationSupported
        {
            get;
            private set;
        }

        public Boolean IsConversionToSupported
        {
            get;
            private set;
        }

        public Boolean IsConversionFromSupported
        {
            get;
            private set;
        }

        public UInt64 MaxTemplateSize
        {
            get;
            private set;
        }        
        #endregion

        #region Constructors
        /// <summary>
        /// Copies the native record once; later changes on the native side are not reflected.
        /// </summary>
        internal NBBiometricsTemplateTypeInfo(NBBiometricsTemplateTypeInfoData scanFormatInfo)
        {
            this.TemplateType = scanFormatInfo.eTemplateType;
            this.IsExtractionSupported = scanFormatInfo.bIsExtractionSupported;
            this.IsVerificationSupported = scanFormatInfo.bIsVerificationSupported;
            this.IsIdentificationSupported = scanFormatInfo.bIsIdentificationSupported;
            this.IsConversionToSupported = scanFormatInfo.bIsConversionToSupported;
            this.IsConversionFromSupported = scanFormatInfo.bIsConversionFromSupported;
            // The native size_t is widened to UInt64, so it never overflows on 32 or 64 bit
            // processes.
            this.MaxTemplateSize = scanFormatInfo.stMaxTemplateSize.ToUInt64();
        }
        #endregion

        #region Operator overloading

        /// <summary>
        /// <para>Returns a <see cref="String" /> that represents this instance.</para>
        /// </summary>
        /// <returns>A <see cref="String" /> that represents this instance.</returns>
        public override String ToString()
        {
            return String.Format("{0}", TemplateType);
        }

        #endregion

        #region IEquatable
        /// <summary>
        /// <para>Indicates whether the current object is equal to another object of the same type.</para>
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
        public Boolean Equals(NBBiometricsTemplateTypeInfo other)
        {
            // Only TemplateType is compared; two infos with different support flags or sizes are
            // equal. A null other gives false because the lifted comparison is false.
            return TemplateType == other?.TemplateType;
        }

        /// <summary>
        /// <para>Determines whether the specified <see cref="Object" />, is equal to this instance.</para>
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance.
            return ReferenceEquals(this, obj)
                ? true
                : obj.GetType() == GetType() && Equals(obj as NBBiometricsTemplateTypeInfo);
        }

        /// <summary>
        /// <para>Returns a hash code for this instance.</para>
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Derived only from TemplateType to stay consistent with Equals; for example type
                // value 5 hashes to 5171 ^ 5 = 5174.
                return (13 * 397) ^ (int)TemplateType;
            }
        }
        #endregion
    }

}
