/*
 * Writes raw PDF bytes straight to a Stream: the header lines, colour operators, and numbers and
 * integers as ASCII text, each number followed by a space. WriteText and WriteChars cast each char
 * to one byte. WriteColor builds on WriteNumbers, and DisableActivator uses WriteText to fill a
 * COS stream with drawing operators before compressing it. The class keeps no state of its own, so
 * output lands wherever the stream's position stands when a method is called.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Pcl
{
    internal class PdfRawWriter
    {
        /// <summary>
        /// version must hold at least three characters. Only the first three go into the header
        /// line, each truncated to one byte.
        /// </summary>
        internal static void WriteHeader(Stream stream, string version)
        {
            // The five fixed bytes come first, then the three from version, and the line ends
            // with CR LF.
            byte[] array =
            {
                0x25, 0x50, 0x44, 0x46, 0x2D, (byte)version[0], (byte)version[1],
                (byte)version[2], 0x0D, 0x0A
            };
            stream.Write(array, 0, array.Length);
            // The producer line is one leading byte, the producer's characters, then CR LF, hence
            // the three extra bytes; for this 18-character producer that is 21 bytes.
            string producer = "MIVOZA.PDF:8.3.3.0";
            array = new byte[producer.Length + 3];
            array[0] = 0x25;
            for (int index = 0; index < producer.Length; index++)
            {
                // Adding 128 sets the high bit of each ASCII character, so every byte after the
                // first on this line is above 127; 'M' (77), for example, is written as 205.
                array[index + 1] = (byte)(128 + producer[index]);
            }
            array[array.Length - 2] = 0x0D;
            array[array.Length - 1] = 0x0A;
            stream.Write(array, 0, array.Length);
        }

        /// <summary>
        /// Appends operators to the content of logID that paint the same fixed filled outlines and
        /// version string twice in black, once 25 units below the top of childWindow and once 5
        /// units above its bottom, both 2 units in from its left edge. It then Flate-compresses the
        /// stream and sets its Filter entry. Each copy sits between q and Q, so its translations do
        /// not carry into the next copy or into later content.
        /// </summary>
        internal static void DisableActivator(PdfCosStream logID, PdfStandardRectangle childWindow)
        {
            // Content-stream path operators: m, l and c build subpaths, re adds a rectangle, h
            // closes a subpath and f fills. Coordinates start at 0, and the rightmost outline ends
            // near x = 426.6, so the outlines are placed only by the cm written before them.
            const string data =
                "19.656 5.313 m 19.656 1.875 l 17.363 0.625 14.719 0 11.719 0 c 9.281 0 7.215 0.488 5.516 1.469 c 3.816 2.449 2.473 3.797 1.484 5.516 c 0.496 7.234 0 9.094 0 11.094 c 0 14.27 1.133 16.941 3.398 19.109 c 5.664 21.277 8.457 22.359 11.781 22.359 c 14.074 22.359 16.621 21.762 19.422 20.563 c 19.422 17.203 l 16.871 18.66 14.375 19.391 11.938 19.391 c 9.438 19.391 7.363 18.602 5.711 17.023 c 4.059 15.445 3.234 13.469 3.234 11.094 c 3.234 8.699 4.047 6.73 5.672 5.188 c 7.297 3.645 9.375 2.875 11.906 2.875 c 14.551 2.875 17.137 3.688 19.656 5.313 c h f\n23.625 0.25 m 23.625 22.078 l 29.094 22.078 l 31.301 22.078 33.055 21.531 34.352 20.438 c 35.648 19.344 36.297 17.863 36.297 16 c 36.297 14.73 35.98 13.629 35.344 12.703 c 34.707 11.777 33.797 11.082 32.609 10.625 c 33.309 10.168 33.988 9.543 34.656 8.75 c 35.324 7.957 36.262 6.578 37.469 4.609 c 38.23 3.371 38.84 2.438 39.297 1.813 c 40.453 0.25 l 36.734 0.25 l 35.781 1.688 l 35.75 1.738 35.688 1.828 35.594 1.953 c 34.984 2.813 l 34.016 4.406 l 32.969 6.109 l 32.324 7.004 31.73 7.719 31.195 8.25 c 30.66 8.781 30.176 9.164 29.742 9.398 c 29.309 9.633 28.582 9.75 27.563 9.75 c 26.75 9.75 l 26.75 0.25 l h 27.688 19.422 m 26.75 19.422 l 26.75 12.531 l 27.938 12.531 l 29.52 12.531 30.605 12.668 31.195 12.938 c 31.785 13.207 32.242 13.617 32.57 14.164 c 32.898 14.711 33.063 15.332 33.063 16.031 c 33.063 16.719 32.879 17.34 32.516 17.898 c 32.152 18.457 31.637 18.848 30.977 19.078 c 30.316 19.309 29.219 19.422 27.688 19.422 c h f\n42.844 22.078 m 55.219 22.078 l 55.219 19.297 l 45.969 19.297 l 45.969 12.641 l 54.906 12.641 l 54.906 9.844 l 45.969 9.844 l 45.969 3.063 l 55.516 3.063 l 55.516 0.281 l 42.844 0.281 l h f\n65.813 22.203 m 68.016 22.203 l 77.781 0.25 l 74.578 0.25 l 71.672 6.719 l 62.391 6.719 l 59.641 0.25 l 56.438 0.25 l h 70.391 9.5 m 66.875 17.406 l 63.609 9.5 l h f\n78.359 22.109 m 96.594 22.109 l 96.594 19.328 l 88.984 19.328 l 88.984 0.25 l 85.844 0.25 l 85.844 19.328 l 78.359 19.328 l h f\n99.531 22.078 m 111.906 22.078 l 111.906 19.297 l 102.656 19.297 l 102.656 12.641 l 111.594 12.641 l 111.594 9.844 l 102.656 9.844 l 102.656 3.063 l 112.203 3.063 l 112.203 0.281 l 99.531 0.281 l h f\n115.563 0.281 m 115.563 22.078 l 122.922 22.078 l 125.891 22.078 128.238 21.633 129.969 20.742 c 131.699 19.852 133.074 18.543 134.094 16.813 c 135.113 15.082 135.625 13.199 135.625 11.156 c 135.625 9.699 135.344 8.301 134.781 6.969 c 134.219 5.637 133.418 4.465 132.375 3.453 c 131.313 2.41 130.078 1.625 128.672 1.094 c 127.848 0.77 127.094 0.555 126.406 0.445 c 125.719 0.336 124.406 0.281 122.469 0.281 c h 122.594 19.297 m 118.688 19.297 l 118.688 3.063 l 122.688 3.063 l 124.25 3.063 125.465 3.168 126.328 3.383 c 127.191 3.598 127.914 3.867 128.492 4.195 c 129.07 4.523 129.598 4.926 130.078 5.406 c 131.621 6.969 132.391 8.941 132.391 11.328 c 132.391 13.672 131.598 15.582 130.016 17.063 c 129.434 17.613 128.762 18.066 128.008 18.422 c 127.254 18.777 126.535 19.012 125.859 19.125 c 125.184 19.238 124.094 19.297 122.594 19.297 c h f\n176.203 22.078 m 179.313 22.078 l 170.484 0.156 l 169.813 0.156 l 162.672 17.906 l 155.469 0.156 l 154.797 0.156 l 146 22.078 l 149.141 22.078 l 155.156 7.031 l 161.203 22.078 l 164.172 22.078 l 170.25 7.031 l h f\n181.813 22.078 3.125 -21.828 re f\n187.922 22.109 m 206.156 22.109 l 206.156 19.328 l 198.547 19.328 l 198.547 0.25 l 195.406 0.25 l 195.406 19.328 l 187.922 19.328 l h f\n224.484 22.078 m 227.609 22.078 l 227.609 0.25 l 224.484 0.25 l 224.484 9.75 l 212.219 9.75 l 212.219 0.25 l 209.094 0.25 l 209.094 22.078 l 212.219 22.078 l 212.219 12.641 l 224.484 12.641 l h f\n257.078 22.078 m 260.859 22.078 l 252.156 11.547 l 261.469 0.25 l 257.688 0.25 l 250.266 9.281 l 242.75 0.25 l 238.938 0.25 l 248.344 11.547 l 239.609 22.078 l 243.422 22.078 l 250.266 13.75 l h f\n264 22.078 m 275.641 22.078 l 275.641 19.297 l 267.125 19.297 l 267.125 13.203 l 275.641 13.203 l 275.641 10.422 l 267.125 10.422 l 267.125 0.25 l 264 0.25 l h f\n279 22.078 3.125 -21.828 re f\n304.313 22.078 m 307.281 22.078 l 307.281 0.25 l 304.594 0.25 l 290 17.047 l 290 0.25 l 287.063 0.25 l 287.063 22.078 l 289.594 22.078 l 304.313 5.141 l h f\n312 22.078 3.125 -21.828 re f\n335.156 22.078 m 338.297 22.078 l 338.297 9.688 l 338.297 8.012 338.176 6.746 337.93 5.891 c 337.684 5.035 337.383 4.324 337.023 3.758 c 336.664 3.191 336.223 2.684 335.703 2.234 c 333.973 0.746 331.715 0 328.922 0 c 326.078 0 323.797 0.738 322.078 2.219 c 321.559 2.676 321.117 3.191 320.758 3.758 c 320.398 4.324 320.102 5.02 319.867 5.844 c 319.633 6.668 319.516 7.957 319.516 9.719 c 319.516 22.078 l 322.656 22.078 l 322.656 9.688 l 322.656 7.637 322.891 6.207 323.359 5.406 c 323.828 4.605 324.543 3.961 325.5 3.477 c 326.457 2.992 327.59 2.75 328.891 2.75 c 330.746 2.75 332.254 3.234 333.422 4.203 c 334.035 4.723 334.48 5.34 334.75 6.047 c 335.02 6.754 335.156 7.969 335.156 9.688 c h f\n360.031 22.078 m 362.938 22.078 l 362.938 0.25 l 359.797 0.25 l 359.797 17.234 l 353.078 8.797 l 352.5 8.797 l 345.719 17.234 l 345.719 0.25 l 342.594 0.25 l 342.594 22.078 l 345.531 22.078 l 352.797 13.109 l h f\n368.734 3.734 m 369.266 3.734 369.719 3.551 370.094 3.188 c 370.469 2.824 370.656 2.375 370.656 1.844 c 370.656 1.324 370.473 0.887 370.102 0.531 c 369.73 0.176 369.277 0 368.734 0 c 368.203 0 367.754 0.176 367.391 0.531 c 367.027 0.887 366.844 1.324 366.844 1.844 c 366.844 2.375 367.027 2.824 367.391 3.188 c 367.754 3.551 368.203 3.734 368.734 3.734 c h f\n374.484 0.25 m 374.484 22.109 l 381.406 22.109 l 383.488 22.109 385.152 21.547 386.391 20.422 c 387.629 19.297 388.25 17.785 388.25 15.891 c 388.25 14.621 387.934 13.496 387.297 12.516 c 386.66 11.535 385.793 10.824 384.688 10.383 c 383.582 9.941 382 9.719 379.938 9.719 c 377.625 9.719 l 377.625 0.25 l h 380.859 19.328 m 377.625 19.328 l 377.625 12.5 l 381.047 12.5 l 382.316 12.5 383.297 12.801 383.984 13.398 c 384.672 13.996 385.016 14.855 385.016 15.969 c 385.016 18.207 383.629 19.328 380.859 19.328 c h f\n391 0.281 m 391 22.078 l 398.359 22.078 l 401.328 22.078 403.676 21.633 405.406 20.742 c 407.137 19.852 408.512 18.543 409.531 16.813 c 410.551 15.082 411.063 13.199 411.063 11.156 c 411.063 9.699 410.781 8.301 410.219 6.969 c 409.656 5.637 408.855 4.465 407.813 3.453 c 406.75 2.41 405.516 1.625 404.109 1.094 c 403.285 0.77 402.531 0.555 401.844 0.445 c 401.156 0.336 399.844 0.281 397.906 0.281 c h 398.031 19.297 m 394.125 19.297 l 394.125 3.063 l 398.125 3.063 l 399.688 3.063 400.902 3.168 401.766 3.383 c 402.629 3.598 403.352 3.867 403.93 4.195 c 404.508 4.523 405.035 4.926 405.516 5.406 c 407.059 6.969 407.828 8.941 407.828 11.328 c 407.828 13.672 407.035 15.582 405.453 17.063 c 404.871 17.613 404.199 18.066 403.445 18.422 c 402.691 18.777 401.973 19.012 401.297 19.125 c 400.621 19.238 399.531 19.297 398.031 19.297 c h f\n415 22.078 m 426.641 22.078 l 426.641 19.297 l 418.125 19.297 l 418.125 13.203 l 426.641 13.203 l 426.641 10.422 l 418.125 10.422 l 418.125 0.25 l 415 0.25 l h f\n";
            // Every character here must be a key in both digitPaths and sizeWidth, or the lookups
            // in the loops below throw KeyNotFoundException.
            string spyLogPath = "8.3.3.0";
            // Each entry is one filled outline drawn from its own origin, so where it lands
            // depends only on the translation in effect when it is written.
            Dictionary<char, string> digitPaths = new Dictionary<char, string>();
            digitPaths['0'] =
                "7.141 22.328 m 9.141 22.328 10.793 21.277 12.102 19.18 c 13.41 17.082 14.063 14.418 14.063 11.188 c 14.063 7.875 13.41 5.184 12.102 3.109 c 10.793 1.035 9.098 0 7.016 0 c 4.902 0 3.203 1.016 1.922 3.047 c 0.641 5.078 0 7.77 0 11.125 c 0 14.438 0.66 17.133 1.984 19.211 c 3.309 21.289 5.027 22.328 7.141 22.328 c h 7.172 19.359 m 7.016 19.359 l 5.816 19.359 4.867 18.621 4.164 17.148 c 3.461 15.676 3.109 13.676 3.109 11.156 c 3.109 8.574 3.453 6.547 4.141 5.078 c 4.828 3.609 5.777 2.875 6.984 2.875 c 8.191 2.875 9.145 3.609 9.844 5.078 c 10.543 6.547 10.891 8.543 10.891 11.063 c 10.891 13.594 10.555 15.609 9.883 17.109 c 9.211 18.609 8.309 19.359 7.172 19.359 c h f\n";
            digitPaths['1'] =
                "0 21.828 3.125 -21.828 re f";
            digitPaths['2'] =
                "5.5 3.016 m 13.813 3.016 l 13.813 0 l 0 0 l 0 0.219 l 1.313 1.766 l 3.363 4.309 4.996 6.465 6.211 8.234 c 7.426 10.004 8.215 11.344 8.586 12.25 c 8.957 13.156 9.141 14.051 9.141 14.938 c 9.141 16.168 8.793 17.152 8.094 17.898 c 7.395 18.645 6.469 19.016 5.313 19.016 c 4.438 19.016 3.574 18.758 2.727 18.242 c 1.879 17.727 1.113 17 0.438 16.063 c 0.438 20.031 l 2.137 21.418 3.887 22.109 5.688 22.109 c 7.594 22.109 9.164 21.473 10.398 20.203 c 11.633 18.934 12.25 17.316 12.25 15.359 c 12.25 14.484 12.098 13.551 11.789 12.555 c 11.48 11.559 10.938 10.414 10.156 9.117 c 9.375 7.82 8.047 6.051 6.172 3.813 c h f\n";
            digitPaths['3'] =
                "3.719 12.953 m 3.906 12.953 l 5.27 12.953 6.309 13.234 7.023 13.797 c 7.738 14.359 8.094 15.176 8.094 16.25 c 8.094 17.219 7.746 18.004 7.055 18.609 c 6.363 19.215 5.453 19.516 4.328 19.516 c 3.191 19.516 1.934 19.16 0.547 18.453 c 0.547 21.438 l 1.816 22.074 3.203 22.391 4.703 22.391 c 6.715 22.391 8.301 21.863 9.461 20.813 c 10.621 19.762 11.203 18.324 11.203 16.5 c 11.203 15.395 10.98 14.465 10.531 13.711 c 10.082 12.957 9.371 12.309 8.391 11.766 c 9.246 11.434 9.871 11.023 10.266 10.539 c 10.66 10.055 10.969 9.469 11.188 8.781 c 11.406 8.094 11.516 7.363 11.516 6.594 c 11.516 4.688 10.879 3.113 9.609 1.867 c 8.34 0.621 6.734 0 4.797 0 c 3.141 0 1.543 0.402 0 1.203 c 0 4.609 l 1.645 3.578 3.246 3.063 4.797 3.063 c 5.848 3.063 6.695 3.375 7.336 4 c 7.977 4.625 8.297 5.453 8.297 6.484 c 8.297 7.348 8.031 8.105 7.5 8.75 c 7.188 9.113 6.84 9.383 6.461 9.555 c 6.082 9.727 5.262 9.891 4 10.047 c 3.719 10.078 l h f\n";
            digitPaths['4'] =
                "11 22.109 m 12.281 22.109 l 12.281 9.859 l 14.719 9.859 l 14.719 7.203 l 12.281 7.203 l 12.281 0 l 9.234 0 l 9.234 7.203 l 0 7.203 l 0 8.547 l h 9.234 9.859 m 9.234 16.188 l 4.188 9.859 l h f\n";
            digitPaths['5'] =
                "1.641 22.047 m 11.328 22.047 l 11.328 19.266 l 4.484 19.266 l 4.484 13.75 l 4.703 13.77 4.926 13.781 5.156 13.781 c 7.27 13.781 9.012 13.137 10.375 11.852 c 11.738 10.566 12.422 8.926 12.422 6.938 c 12.422 4.887 11.746 3.215 10.398 1.93 c 9.051 0.645 7.301 0 5.156 0 c 3.387 0 1.668 0.426 0 1.281 c 0 4.5 l 1.574 3.48 3.109 2.969 4.609 2.969 c 5.922 2.969 7.023 3.352 7.914 4.117 c 8.805 4.883 9.25 5.824 9.25 6.938 c 9.25 8.094 8.766 9.059 7.797 9.836 c 6.828 10.613 5.621 11 4.172 11 c 2.934 11 2.09 10.895 1.641 10.688 c h f\n";
            digitPaths['6'] =
                "8.391 22.141 m 8.703 22.359 l 10.594 19.969 l 8.926 18.895 7.543 17.723 6.445 16.453 c 5.348 15.184 4.5 13.688 3.906 11.969 c 5.063 12.563 6.215 12.859 7.359 12.859 c 9.078 12.859 10.527 12.25 11.703 11.031 c 12.879 9.813 13.469 8.316 13.469 6.547 c 13.469 4.723 12.828 3.176 11.547 1.906 c 10.266 0.637 8.707 0 6.875 0 c 4.824 0 3.164 0.723 1.898 2.164 c 0.633 3.605 0 5.496 0 7.828 c 0 9.578 0.324 11.32 0.977 13.055 c 1.629 14.789 2.566 16.414 3.789 17.93 c 5.012 19.445 6.547 20.848 8.391 22.141 c h 3.234 8.734 m 3.152 8.246 3.109 7.699 3.109 7.094 c 3.109 5.863 3.465 4.855 4.18 4.063 c 4.895 3.27 5.809 2.875 6.922 2.875 c 7.922 2.875 8.746 3.215 9.398 3.891 c 10.051 4.566 10.375 5.422 10.375 6.453 c 10.375 7.504 10.027 8.355 9.336 9.008 c 8.645 9.66 7.73 9.984 6.594 9.984 c 6.012 9.984 5.48 9.895 5.008 9.719 c 4.535 9.543 3.941 9.215 3.234 8.734 c h f\n";
            digitPaths['7'] =
                "0 22.078 m 14.125 22.078 l 4.234 -0 l 1.453 1.172 l 9.453 19.094 l 0 19.094 l h f\n";
            digitPaths['8'] =
                "0.5 16.219 m 0.5 17.926 1.141 19.379 2.422 20.57 c 3.703 21.762 5.27 22.359 7.125 22.359 c 8.949 22.359 10.488 21.77 11.742 20.586 c 12.996 19.402 13.625 17.949 13.625 16.219 c 13.625 14.27 12.719 12.66 10.906 11.391 c 12.926 10.223 13.938 8.504 13.938 6.234 c 13.938 4.434 13.281 2.941 11.969 1.766 c 10.656 0.59 9 0 7 0 c 5.02 0 3.359 0.602 2.016 1.805 c 0.672 3.008 0 4.496 0 6.266 c 0 8.484 1.031 10.191 3.094 11.391 c 2.168 12.141 1.504 12.887 1.102 13.633 c 0.699 14.379 0.5 15.238 0.5 16.219 c h 10.516 16.125 m 10.516 17.074 10.191 17.855 9.539 18.469 c 8.887 19.082 8.063 19.391 7.063 19.391 c 6.051 19.391 5.223 19.09 4.578 18.484 c 3.934 17.879 3.609 17.105 3.609 16.156 c 3.609 15.25 3.949 14.473 4.633 13.828 c 5.316 13.184 6.137 12.859 7.094 12.859 c 8.043 12.859 8.848 13.18 9.516 13.82 c 10.184 14.461 10.516 15.23 10.516 16.125 c h 10.781 6.109 m 10.781 6.422 l 10.781 7.422 10.426 8.238 9.711 8.867 c 8.996 9.496 8.074 9.813 6.938 9.813 c 5.824 9.813 4.914 9.496 4.211 8.859 c 3.508 8.223 3.156 7.402 3.156 6.391 c 3.156 5.379 3.516 4.559 4.234 3.922 c 4.953 3.285 5.887 2.969 7.031 2.969 c 8.125 2.969 9.023 3.262 9.727 3.844 c 10.43 4.426 10.781 5.184 10.781 6.109 c h f\n";
            digitPaths['9'] =
                "4.828 0 m 2.906 2.266 l 4.52 3.285 5.934 4.523 7.141 5.977 c 8.348 7.43 9.156 8.922 9.563 10.453 c 8.574 9.84 7.41 9.531 6.078 9.531 c 4.41 9.531 2.98 10.152 1.789 11.391 c 0.598 12.629 0 14.121 0 15.859 c 0 17.672 0.637 19.207 1.906 20.469 c 3.176 21.73 4.73 22.359 6.563 22.359 c 8.625 22.359 10.313 21.613 11.625 20.125 c 12.938 18.637 13.594 16.723 13.594 14.391 c 13.594 11.746 12.77 9.07 11.125 6.367 c 9.48 3.664 7.379 1.543 4.828 0 c h 10.172 13.563 m 10.297 14.395 10.359 14.938 10.359 15.188 c 10.359 16.449 10.008 17.48 9.305 18.281 c 8.602 19.082 7.699 19.484 6.594 19.484 c 5.582 19.484 4.746 19.145 4.086 18.461 c 3.426 17.777 3.094 16.922 3.094 15.891 c 3.094 14.941 3.453 14.125 4.172 13.438 c 4.891 12.75 5.75 12.406 6.75 12.406 c 7.918 12.406 9.059 12.793 10.172 13.563 c h f\n";
            digitPaths['.'] =
                "1.891 3.734 m 2.422 3.734 2.875 3.551 3.25 3.188 c 3.625 2.824 3.813 2.375 3.813 1.844 c 3.813 1.324 3.629 0.887 3.258 0.531 c 2.887 0.176 2.434 0 1.891 0 c 1.359 0 0.91 0.176 0.547 0.531 c 0.184 0.887 0 1.324 0 1.844 c 0 2.375 0.184 2.824 0.547 3.188 c 0.91 3.551 1.359 3.734 1.891 3.734 c h f\n";

            // Advance widths for the outlines above; the loops add 1.5 to each as spacing.
            // Example: '3' advances 11.515626 + 1.5 = 13.015626, which the 0.#### format writes as
            // 13.0156.
            Dictionary<char, double> sizeWidth = new Dictionary<char, double>();
            sizeWidth['0'] = 14.0625;
            sizeWidth['1'] = 3.125;
            sizeWidth['2'] = 13.8125;
            sizeWidth['3'] = 11.515626;
            sizeWidth['4'] = 14.71875;
            sizeWidth['5'] = 12.421874;
            sizeWidth['6'] = 13.46875;
            sizeWidth['7'] = 14.125;
            sizeWidth['8'] = 13.937504;
            sizeWidth['9'] = 13.593752;
            sizeWidth['.'] = 3.812504;

            // Sets DeviceRGB as the fill colour space and black as the fill colour for every f
            // below. These are written before the first q, so they are still in force after each
            // Q.
            WriteText(logID.InternalStream, "/DeviceRGB cs\n");
            WriteText(logID.InternalStream, "0 0 0 sc\n");

            // cm concatenates a translation onto the current matrix. With LLX = 10 and URY = 800,
            // the origin moves to (12, 775). InvariantCulture with 0.#### keeps at most four
            // decimals and a dot separator, whatever the thread culture.
            WriteText(logID.InternalStream,
                string.Format(CultureInfo.InvariantCulture,
                "q\n1 0 0 1 {0:0.####} {1:0.####} cm\n", childWindow.LLX + 2, childWindow.URY - 25));

            WriteText(logID.InternalStream, data);

            // Moves the origin 450 units right, past the end of the outlines near x = 426.6, so
            // the version characters follow after a gap.
            WriteText(logID.InternalStream, "\n1 0 0 1 450 0 cm\n");

            for (int index = 0; index < spyLogPath.Length; index++)
            {
                string path = digitPaths[spyLogPath[index]];
                WriteText(logID.InternalStream, path);
                WriteText(logID.InternalStream,
                    string.Format(CultureInfo.InvariantCulture, "\n1 0 0 1 {0:0.####} 0 cm\n",
                        sizeWidth[spyLogPath[index]] + 1.5));
            }

            // Q restores the matrix saved by q, so the second copy is placed from the original
            // coordinate system rather than from the end of the first row of digits.
            WriteText(logID.InternalStream, "\nQ\n");

            // Second copy, with the same layout, anchored 5 units above the bottom edge of
            // childWindow instead of 25 below the top.
            WriteText(logID.InternalStream,
                string.Format(CultureInfo.InvariantCulture,
                    "q\n1 0 0 1 {0:0.####} {1:0.####} cm\n", childWindow.LLX + 2, childWindow.LLY + 5));

            WriteText(logID.InternalStream, data);

            WriteText(logID.InternalStream, "\n1 0 0 1 450 0 cm\n");


            for (int index = 0; index < spyLogPath.Length; index++)
            {
                string path = digitPaths[spyLogPath[index]];
                WriteText(logID.InternalStream, path);
                WriteText(logID.InternalStream,
                    string.Format(CultureInfo.InvariantCulture, "\n1 0 0 1 {0:0.####} 0 cm\n",
                        sizeWidth[spyLogPath[index]] + 1.5));
            }

            WriteText(logID.InternalStream, "\nQ\n");

            // Rewinds to the start before encoding, because every write above left the position at
            // the end of the content.
            logID.InternalStream.Position = 0;
            // The stream is replaced by the encoded one, and the FlateDecode filter entry records
            // how its bytes are compressed.
            logID.InternalStream = FlateEncoder.Encode(logID.InternalStream);
            logID[PdfNames.Filter] = PdfNames.FlateDecode;
        }

        /// <summary>
        /// Writes count components from values, starting at offset, then the
        /// matching colour operator: 1 for gray, 3 for RGB, 4 for CMYK. stroking picks the
        /// uppercase stroking form; otherwise the lowercase fill form is used.
        /// </summary>
        internal static void WriteColor(Stream stream, double[] values, int offset,
            int count, bool stroking)
        {
            // WriteNumbers clamps any component above 1e9 in place in values before writing it.
            WriteNumbers(stream, values, offset, count);
            // Counts other than 1, 3 and 4, such as 2, match no operator case, so only the numbers
            // are written.
            switch (count)
            {
                case 1:
                    WriteText(stream, stroking ? "G " : "g ");
                    break;
                case 2:
                    break;
                case 3:
                    WriteText(stream, stroking ? "RG " : "rg ");
                    break;
                case 4:
                    WriteText(stream, stroking ? "K " : "k ");
                    break;
            }
        }

        /// <summary>
        /// Each UTF-16 char keeps only its low eight bits, so characters above U+00FF lose data:
        /// '€' (U+20AC) is written as the single byte 0xAC. No separator is added.
        /// </summary>
        internal static void WriteText(Stream stream, string text)
        {
            for (int index = 0; index < text.Length; index++)
            {
                stream.WriteByte((byte) text[index]);
            }
        }

        /// <summary>
        /// Same one-byte-per-char rule as WriteText, but the characters come as a params array.
        /// </summary>
        internal static void WriteChars(Stream stream, params char[] chars)
        {
            for (int index = 0; index < chars.Length; index++)
            {
                stream.WriteByte((byte) chars[index]);
            }
        }

        /// <summary>
        /// Writes each value as one digit followed by a space, with a leading '-' for negatives; -3
        /// gives "-3 ". Values must lie within -9 to 9 to produce a digit character.
        /// </summary>
        internal static void WriteDigits(Stream stream, params sbyte[] values)
        {
            for (int index = 0; index < values.Length; index++)
            {
                if (values[index] < 0)
                {
                    stream.WriteByte((byte) '-');
                }
                stream.WriteByte((byte) ('0' + (values[index] < 0 ? -values[index] : values[index])));
                stream.WriteByte((byte) ' ');
            }
        }

        internal static void WriteNumbers(Stream stream, params double[] values)
        {
            // Writes every element of values in the format of the four-argument overload.
            WriteNumbers(stream, values, 0, values.Length);
        }

        /// <summary>
        /// Writes count values starting at offset in fixed-point form with up to eight decimals,
        /// dropping trailing zeros and a bare dot, and follows each with a space. Digits are cut
        /// rather than rounded: each value is scaled by 1e9, truncated to a long and divided by 10,
        /// which leaves the eight fractional digits in the low places. Values above 1e9 are first
        /// clamped to 1e9 in the caller's array, which keeps the scaled product within long range.
        /// </summary>
        internal static void WriteNumbers(Stream stream, double[] values, int offset, int count)
        {
            // Digits are built backwards from the end of this buffer, so the written slice is
            // already in reading order.
            byte[] buffer = new byte[128];
            for (int i = 0; i < count; i++)
            {
                if (values[i + offset] > 1000000000d)
                {
                    values[i + offset] = 1000000000d;
                }
                // Example: 1.5 scales to 1500000000, which the division below turns into
                // 150000000. Its low eight digits, 50000000, are the fraction, and the remaining 1
                // is the integer part.
                long number = (long) (values[i + offset]*1000000000.0);
                if (number < 0)
                {
                    number = -number;
                }
                // Dropping one digit leaves exactly eight fractional places. A magnitude below
                // 1e-8, such as 0.000000005, reaches 0 here and is written as a plain 0 with no
                // sign.
                number /= 10;
                if (number == 0)
                {
                    stream.WriteByte((byte) '0');
                }
                else
                {
                    int position = buffer.Length - 1;
                    int end = 0;
                    // Takes the eight fractional digits, lowest first. end stays on the
                    // lowest-order nonzero digit, where output stops, which trims trailing zeros.
                    for (int place = 0; place < 8; place++)
                    {
                        byte digit = (byte) (number%10);
                        number /= 10;
                        buffer[position] = (byte) (digit + '0');
                        if ((digit != 0) && (end == 0))
                        {
                            end = position;
                        }
                        position--;
                    }
                    // With no nonzero fractional digit, no dot is written. end then moves to
                    // position, the slot of the first integer digit, so only the integer part goes
                    // out and 2.0 is written as 2.
                    if (end != 0)
                    {
                        buffer[position] = (byte) '.';
                        position--;
                    }
                    else
                    {
                        end = position;
                    }
                    // Writes at least one integer digit, so 0.25 keeps its leading 0: the fraction
                    // digits 25000000 trim to 25, giving 0.25.
                    while (true)
                    {
                        byte digit = (byte) (number%10);
                        number /= 10;
                        buffer[position] = (byte) (digit + '0');
                        if (number == 0)
                        {
                            // The sign comes from the unscaled value, because number was made
                            // positive above.
                            if (values[i + offset] < 0)
                            {
                                position--;
                                buffer[position] = (byte) '-';
                            }
                            break;
                        }
                        position--;
                    }
                    // Writes from the sign or first integer digit through end; for 1.5 that is the
                    // three bytes of "1.5".
                    stream.Write(buffer, position, end - position + 1);
                }
                stream.WriteByte((byte) ' ');
            }
        }

        /// <summary>
        /// Writes each value in decimal followed by a space, with a leading '-' for negatives and a
        /// single 0 for zero.
        /// </summary>
        internal static void WriteIntegers(Stream stream, params long[] values)
        {
            byte[] buffer = new byte[128];
            for (int i = 0; i < values.Length; i++)
            {
                long number = values[i];
                if (number == 0)
                {
                    stream.WriteByte((byte) '0');
                }
                else
                {
                    // Digits fill the buffer from the end backwards, so the slice from position is
                    // already in reading order.
                    int position = buffer.Length;
                    while (number != 0)
                    {
                        // The C# remainder takes the sign of the dividend, so for negatives each
                        // digit is negated rather than the whole number. This also handles
                        // long.MinValue, whose negation would overflow. Example: -42 yields digits
                        // 2 and then 4, and the '-' is added below.
                        byte digit = (byte) (number < 0 ? -(number%10) : number%10);
                        number /= 10;
                        position--;
                        buffer[position] = (byte) (digit + '0');
                    }
                    if (values[i] < 0)
                    {
                        position--;
                        buffer[position] = (byte) '-';
                    }
                    stream.Write(buffer, position, buffer.Length - position);
                }
                stream.WriteByte((byte) ' ');
            }
        }
    }
}
