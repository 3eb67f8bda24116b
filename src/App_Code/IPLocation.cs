using System;
using System.Net;

public class IPLocation {

    public static string IPLocate(string dbFile, string ip) {
        IPAddress addr;
        // Only IPv4 addresses are looked up; anything else returns the fallback text.
        if (!IPAddress.TryParse(ip, out addr) || addr.GetAddressBytes().Length != 4) {
            return "未知";
        }
        byte[] b = addr.GetAddressBytes();
        uint n = (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        byte[] d = System.IO.File.ReadAllBytes(dbFile);
        // Header holds first and last index offsets; index records are 7 bytes (4-byte start,
        // 3-byte offset).
        int first = Read(d, 0, 4), lo = 0, hi = (Read(d, 4, 4) - first) / 7;
        while (lo < hi) {
            // Rounding up lets lo = mid always progress; lo ends at the last record whose start is
            // at most n.
            int mid = (lo + hi + 1) / 2;
            if ((uint)Read(d, first + mid * 7, 4) <= n) {
                lo = mid;
            } else {
                hi = mid - 1;
            }
        }
        // Skips the record's 4-byte leading field.
        int p = Read(d, first + lo * 7 + 4, 3) + 4;
        if (d[p] == 1) {
            p = Read(d, p + 1, 3);
        }
        int country = p, area = p + 4;
        // Mode 2 redirects only the country; area follows the 4-byte pointer.
        if (d[p] == 2) {
            country = Read(d, p + 1, 3);
        } else {
            area = Array.IndexOf(d, (byte)0, p) + 1;
        }
        if (d[area] == 1 || d[area] == 2) {
            area = Read(d, area + 1, 3);
        }
        return Text(d, country) + Text(d, area);
    }

    static int Read(byte[] d, int p, int len) {
        int v = 0;
        while (len-- > 0) {
            // Little-endian: assembles from the highest byte down.
            v = v << 8 | d[p + len];
        }
        return v;
    }

    static string Text(byte[] d, int p) {
        // Strings end at a zero byte and use code page 936.
        return System.Text.Encoding.GetEncoding(936).GetString(d, p, Array.IndexOf(d, (byte)0, p) - p);
    }
}
