// Stand-in for pcsc-sharp's ISO 7816 APDUs: the command APDU's bytes and the parts of a response APDU.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PCSC.Iso7816
{
    public enum IsoCase { Case1, Case2Short, Case3Short, Case4Short }

    public enum InstructionCode : byte { GetData = 0xCA }

    public class CommandApdu
    {
        public CommandApdu(IsoCase isoCase, SCardProtocol protocol)
        {
            Case = isoCase;
            Protocol = protocol;
        }

        public IsoCase Case { get; }
        public SCardProtocol Protocol { get; }
        public byte CLA { get; set; }
        public InstructionCode Instruction { get; set; }
        public byte P1 { get; set; }
        public byte P2 { get; set; }
        /// <summary>The length of the data expected back; 0 stands for 256 (any length).</summary>
        public int Le { get; set; }
        public byte[] Data { get; set; }

        /// <summary>CLA INS P1 P2, then Lc and the data (cases 3 and 4), then Le (cases 2 and 4).</summary>
        public byte[] ToArray()
        {
            var bytes = new List<byte> { CLA, (byte)Instruction, P1, P2 };
            if (Case == IsoCase.Case3Short || Case == IsoCase.Case4Short)
            {
                bytes.Add((byte)(Data?.Length ?? 0));
                bytes.AddRange(Data ?? new byte[0]);
            }
            if (Case == IsoCase.Case2Short || Case == IsoCase.Case4Short)
                bytes.Add((byte)(Le & 0xFF));
            return bytes.ToArray();
        }
    }

    public class ResponseApdu
    {
        private readonly byte[] _response;

        public ResponseApdu(byte[] response, IsoCase isoCase, SCardProtocol protocol)
        {
            _response = response ?? new byte[0];
        }

        public byte SW1 => _response.Length >= 2 ? _response[_response.Length - 2] : (byte)0;
        public byte SW2 => _response.Length >= 2 ? _response[_response.Length - 1] : (byte)0;
        public bool HasData => _response.Length > 2;

        /// <summary>The response without its two status bytes.</summary>
        public byte[] GetData() => _response.Take(Math.Max(0, _response.Length - 2)).ToArray();
    }
}
