/*
 * Provides 422 static string accessors for UiStrings, numbered 2174 through 2595. Each one looks
 * up its own slot in the shared cache and returns that value when it is not null. Only when the
 * slot is null does it call DecodeString, passing the same index and two further numbers. All
 * accessors read the same cache field and call the same DecodeString method, and no accessor calls
 * another, so they can be called in any order. The second and third arguments form one unbroken
 * chain: each second argument equals the previous entry's second argument plus its third argument.
 */
namespace Resources
{
    internal partial class UiStrings
    {
        /// <summary>
        /// The null-coalescing operator reads cache[2174] first and calls DecodeString only when
        /// that value is null. A non-null value, even an empty string, is returned directly with no
        /// decoding call. When the slot is null, the result is whatever DecodeString(2174, 34411,
        /// 11) returns. This accessor does not write to cache itself, so a later call skips
        /// decoding only if the cache slot is filled some other way.
        /// </summary>
        public static string LoadString2174() => cache[2174] ?? DecodeString(2174, 34411, 11);
        /// <summary>
        /// Shows the chain rule: the previous entry's second argument 34411 plus its third argument
        /// 11 gives 34422, the second argument here. Adding this entry's 17 gives 34439, which the
        /// next accessor passes. Every entry in this run follows the same rule, so the ranges
        /// described by the two numbers meet end to end with no gap and no overlap.
        /// </summary>
        public static string LoadString2175() => cache[2175] ?? DecodeString(2175, 34422, 17);
        public static string LoadString2176() => cache[2176] ?? DecodeString(2176, 34439, 11);
        public static string LoadString2177() => cache[2177] ?? DecodeString(2177, 34450, 9);
        public static string LoadString2178() => cache[2178] ?? DecodeString(2178, 34459, 7);
        public static string LoadString2179() => cache[2179] ?? DecodeString(2179, 34466, 5);
        /// <summary>
        /// Uses 32 as its third argument, the largest value so far. The chain still holds: 34471 +
        /// 32 = 34503, the second argument of 2181, and 34503 + 25 = 34528 for 2182.
        /// </summary>
        public static string LoadString2180() => cache[2180] ?? DecodeString(2180, 34471, 32);
        public static string LoadString2181() => cache[2181] ?? DecodeString(2181, 34503, 25);
        public static string LoadString2182() => cache[2182] ?? DecodeString(2182, 34528, 32);
        /// <summary>
        /// Entry 2183 passes 1 as its third argument, so its range covers one position. 34560 + 1 =
        /// 34561, and entry 2184 starts there. A third argument of 1 is handled the same way as any
        /// other value here, because the accessor only passes the number through.
        /// </summary>
        public static string LoadString2183() => cache[2183] ?? DecodeString(2183, 34560, 1);
        public static string LoadString2184() => cache[2184] ?? DecodeString(2184, 34561, 4);
        public static string LoadString2185() => cache[2185] ?? DecodeString(2185, 34565, 9);
        public static string LoadString2186() => cache[2186] ?? DecodeString(2186, 34574, 11);
        public static string LoadString2187() => cache[2187] ?? DecodeString(2187, 34585, 14);
        /// <summary>
        /// Like every accessor, this one uses one number, 2188, both as the cache index and as
        /// DecodeString's first argument, and the method name ends in the same number. Keeping
        /// these three in step matters: an accessor whose cache index differed from its decode
        /// index would return one entry's cached value and decode another's.
        /// </summary>
        public static string LoadString2188() => cache[2188] ?? DecodeString(2188, 34599, 12);
        public static string LoadString2189() => cache[2189] ?? DecodeString(2189, 34611, 5);
        public static string LoadString2190() => cache[2190] ?? DecodeString(2190, 34616, 12);
        public static string LoadString2191() => cache[2191] ?? DecodeString(2191, 34628, 15);
        public static string LoadString2192() => cache[2192] ?? DecodeString(2192, 34643, 7);
        public static string LoadString2193() => cache[2193] ?? DecodeString(2193, 34650, 12);
        public static string LoadString2194() => cache[2194] ?? DecodeString(2194, 34662, 10);
        public static string LoadString2195() => cache[2195] ?? DecodeString(2195, 34672, 10);
        public static string LoadString2196() => cache[2196] ?? DecodeString(2196, 34682, 13);
        public static string LoadString2197() => cache[2197] ?? DecodeString(2197, 34695, 11);
        public static string LoadString2198() => cache[2198] ?? DecodeString(2198, 34706, 6);
        public static string LoadString2199() => cache[2199] ?? DecodeString(2199, 34712, 9);
        /// <summary>
        /// Entry 2200 starts at 34721, which is 310 past the first accessor's 34411. That 310 is
        /// the sum of the third arguments of entries 2174 through 2199.
        /// </summary>
        public static string LoadString2200() => cache[2200] ?? DecodeString(2200, 34721, 9);
        public static string LoadString2201() => cache[2201] ?? DecodeString(2201, 34730, 8);
        public static string LoadString2202() => cache[2202] ?? DecodeString(2202, 34738, 14);
        public static string LoadString2203() => cache[2203] ?? DecodeString(2203, 34752, 14);
        public static string LoadString2204() => cache[2204] ?? DecodeString(2204, 34766, 13);
        public static string LoadString2205() => cache[2205] ?? DecodeString(2205, 34779, 6);
        public static string LoadString2206() => cache[2206] ?? DecodeString(2206, 34785, 10);
        public static string LoadString2207() => cache[2207] ?? DecodeString(2207, 34795, 8);
        public static string LoadString2208() => cache[2208] ?? DecodeString(2208, 34803, 10);
        public static string LoadString2209() => cache[2209] ?? DecodeString(2209, 34813, 7);
        public static string LoadString2210() => cache[2210] ?? DecodeString(2210, 34820, 11);
        public static string LoadString2211() => cache[2211] ?? DecodeString(2211, 34831, 10);
        /// <summary>
        /// Passes 42 as its third argument: 34841 + 42 = 34883, which is where 2213 begins. Longer
        /// and shorter entries follow the same chain rule, so an entry's length never changes how
        /// the next one is found. Only the second argument moves.
        /// </summary>
        public static string LoadString2212() => cache[2212] ?? DecodeString(2212, 34841, 42);
        public static string LoadString2213() => cache[2213] ?? DecodeString(2213, 34883, 14);
        public static string LoadString2214() => cache[2214] ?? DecodeString(2214, 34897, 13);
        public static string LoadString2215() => cache[2215] ?? DecodeString(2215, 34910, 16);
        public static string LoadString2216() => cache[2216] ?? DecodeString(2216, 34926, 14);
        public static string LoadString2217() => cache[2217] ?? DecodeString(2217, 34940, 32);
        public static string LoadString2218() => cache[2218] ?? DecodeString(2218, 34972, 23);
        public static string LoadString2219() => cache[2219] ?? DecodeString(2219, 34995, 26);
        /// <summary>
        /// Entry 2220 has a third argument of 82, the largest up to this point. 35021 + 82 = 35103,
        /// the second argument of 2221. The next two entries, 2221 and 2222, each pass 8, so 35103
        /// + 8 = 35111 and 35111 + 8 = 35119.
        /// </summary>
        public static string LoadString2220() => cache[2220] ?? DecodeString(2220, 35021, 82);
        public static string LoadString2221() => cache[2221] ?? DecodeString(2221, 35103, 8);
        public static string LoadString2222() => cache[2222] ?? DecodeString(2222, 35111, 8);
        public static string LoadString2223() => cache[2223] ?? DecodeString(2223, 35119, 6);
        public static string LoadString2224() => cache[2224] ?? DecodeString(2224, 35125, 11);
        public static string LoadString2225() => cache[2225] ?? DecodeString(2225, 35136, 14);
        public static string LoadString2226() => cache[2226] ?? DecodeString(2226, 35150, 11);
        public static string LoadString2227() => cache[2227] ?? DecodeString(2227, 35161, 15);
        public static string LoadString2228() => cache[2228] ?? DecodeString(2228, 35176, 23);
        /// <summary>
        /// Begins a stretch of short entries. 2229 passes 4, 2230 passes 5, and 2231 and 2232 each
        /// pass 3, giving second arguments 35199, 35203, 35208 and 35211 in turn.
        /// </summary>
        public static string LoadString2229() => cache[2229] ?? DecodeString(2229, 35199, 4);
        public static string LoadString2230() => cache[2230] ?? DecodeString(2230, 35203, 5);
        public static string LoadString2231() => cache[2231] ?? DecodeString(2231, 35208, 3);
        public static string LoadString2232() => cache[2232] ?? DecodeString(2232, 35211, 3);
        /// <summary>
        /// Starts a run of ten consecutive entries, 2233 through 2242, each with 1 as its third
        /// argument. Because each range is one position long, the second argument rises by exactly
        /// one per entry, from 35214 to 35223. Entry 2243 therefore begins at 35224.
        /// </summary>
        public static string LoadString2233() => cache[2233] ?? DecodeString(2233, 35214, 1);
        public static string LoadString2234() => cache[2234] ?? DecodeString(2234, 35215, 1);
        public static string LoadString2235() => cache[2235] ?? DecodeString(2235, 35216, 1);
        public static string LoadString2236() => cache[2236] ?? DecodeString(2236, 35217, 1);
        public static string LoadString2237() => cache[2237] ?? DecodeString(2237, 35218, 1);
        public static string LoadString2238() => cache[2238] ?? DecodeString(2238, 35219, 1);
        public static string LoadString2239() => cache[2239] ?? DecodeString(2239, 35220, 1);
        public static string LoadString2240() => cache[2240] ?? DecodeString(2240, 35221, 1);
        public static string LoadString2241() => cache[2241] ?? DecodeString(2241, 35222, 1);
        public static string LoadString2242() => cache[2242] ?? DecodeString(2242, 35223, 1);
        /// <summary>
        /// Ends the run of one-position entries. 2243 passes 5 from 35224, and 2244 passes 3 from
        /// 35229, reaching 35232 for 2245.
        /// </summary>
        public static string LoadString2243() => cache[2243] ?? DecodeString(2243, 35224, 5);
        public static string LoadString2244() => cache[2244] ?? DecodeString(2244, 35229, 3);
        public static string LoadString2245() => cache[2245] ?? DecodeString(2245, 35232, 9);
        /// <summary>
        /// A third argument of 40 moves the chain from 35241 to 35281, the start of 2247.
        /// </summary>
        public static string LoadString2246() => cache[2246] ?? DecodeString(2246, 35241, 40);
        public static string LoadString2247() => cache[2247] ?? DecodeString(2247, 35281, 12);
        public static string LoadString2248() => cache[2248] ?? DecodeString(2248, 35293, 11);
        public static string LoadString2249() => cache[2249] ?? DecodeString(2249, 35304, 7);
        public static string LoadString2250() => cache[2250] ?? DecodeString(2250, 35311, 8);
        public static string LoadString2251() => cache[2251] ?? DecodeString(2251, 35319, 11);
        public static string LoadString2252() => cache[2252] ?? DecodeString(2252, 35330, 13);
        public static string LoadString2253() => cache[2253] ?? DecodeString(2253, 35343, 16);
        public static string LoadString2254() => cache[2254] ?? DecodeString(2254, 35359, 8);
        public static string LoadString2255() => cache[2255] ?? DecodeString(2255, 35367, 5);
        /// <summary>
        /// Entry 2256 has the largest third argument in this run, 121. Starting at 35372, its range
        /// ends where 2257 begins: 35372 + 121 = 35493. No accessor needs a special form for this,
        /// because the expression shape is the same for every entry.
        /// </summary>
        public static string LoadString2256() => cache[2256] ?? DecodeString(2256, 35372, 121);
        public static string LoadString2257() => cache[2257] ?? DecodeString(2257, 35493, 17);
        public static string LoadString2258() => cache[2258] ?? DecodeString(2258, 35510, 15);
        public static string LoadString2259() => cache[2259] ?? DecodeString(2259, 35525, 9);
        public static string LoadString2260() => cache[2260] ?? DecodeString(2260, 35534, 14);
        public static string LoadString2261() => cache[2261] ?? DecodeString(2261, 35548, 21);
        public static string LoadString2262() => cache[2262] ?? DecodeString(2262, 35569, 15);
        public static string LoadString2263() => cache[2263] ?? DecodeString(2263, 35584, 14);
        public static string LoadString2264() => cache[2264] ?? DecodeString(2264, 35598, 6);
        public static string LoadString2265() => cache[2265] ?? DecodeString(2265, 35604, 8);
        public static string LoadString2266() => cache[2266] ?? DecodeString(2266, 35612, 12);
        public static string LoadString2267() => cache[2267] ?? DecodeString(2267, 35624, 10);
        public static string LoadString2268() => cache[2268] ?? DecodeString(2268, 35634, 5);
        public static string LoadString2269() => cache[2269] ?? DecodeString(2269, 35639, 3);
        public static string LoadString2270() => cache[2270] ?? DecodeString(2270, 35642, 10);
        public static string LoadString2271() => cache[2271] ?? DecodeString(2271, 35652, 12);
        public static string LoadString2272() => cache[2272] ?? DecodeString(2272, 35664, 11);
        public static string LoadString2273() => cache[2273] ?? DecodeString(2273, 35675, 8);
        /// <summary>
        /// Three entries in a row, 2274 to 2276, pass 3 as their third argument, so their second
        /// arguments step by three: 35683, 35686, 35689. 2277 then starts at 35692.
        /// </summary>
        public static string LoadString2274() => cache[2274] ?? DecodeString(2274, 35683, 3);
        public static string LoadString2275() => cache[2275] ?? DecodeString(2275, 35686, 3);
        public static string LoadString2276() => cache[2276] ?? DecodeString(2276, 35689, 3);
        public static string LoadString2277() => cache[2277] ?? DecodeString(2277, 35692, 13);
        public static string LoadString2278() => cache[2278] ?? DecodeString(2278, 35705, 11);
        public static string LoadString2279() => cache[2279] ?? DecodeString(2279, 35716, 24);
        public static string LoadString2280() => cache[2280] ?? DecodeString(2280, 35740, 12);
        public static string LoadString2281() => cache[2281] ?? DecodeString(2281, 35752, 32);
        public static string LoadString2282() => cache[2282] ?? DecodeString(2282, 35784, 19);
        public static string LoadString2283() => cache[2283] ?? DecodeString(2283, 35803, 39);
        public static string LoadString2284() => cache[2284] ?? DecodeString(2284, 35842, 13);
        public static string LoadString2285() => cache[2285] ?? DecodeString(2285, 35855, 17);
        public static string LoadString2286() => cache[2286] ?? DecodeString(2286, 35872, 22);
        public static string LoadString2287() => cache[2287] ?? DecodeString(2287, 35894, 18);
        public static string LoadString2288() => cache[2288] ?? DecodeString(2288, 35912, 25);
        public static string LoadString2289() => cache[2289] ?? DecodeString(2289, 35937, 18);
        public static string LoadString2290() => cache[2290] ?? DecodeString(2290, 35955, 17);
        public static string LoadString2291() => cache[2291] ?? DecodeString(2291, 35972, 14);
        public static string LoadString2292() => cache[2292] ?? DecodeString(2292, 35986, 15);
        public static string LoadString2293() => cache[2293] ?? DecodeString(2293, 36001, 8);
        public static string LoadString2294() => cache[2294] ?? DecodeString(2294, 36009, 26);
        public static string LoadString2295() => cache[2295] ?? DecodeString(2295, 36035, 14);
        public static string LoadString2296() => cache[2296] ?? DecodeString(2296, 36049, 18);
        public static string LoadString2297() => cache[2297] ?? DecodeString(2297, 36067, 17);
        public static string LoadString2298() => cache[2298] ?? DecodeString(2298, 36084, 6);
        public static string LoadString2299() => cache[2299] ?? DecodeString(2299, 36090, 6);
        /// <summary>
        /// 2300 starts at 36096 and passes 4, so 2301 starts at 36100. Across the 126 entries from
        /// 2174 to 2299 the chain has advanced 36096 - 34411 = 1685.
        /// </summary>
        public static string LoadString2300() => cache[2300] ?? DecodeString(2300, 36096, 4);
        public static string LoadString2301() => cache[2301] ?? DecodeString(2301, 36100, 13);
        public static string LoadString2302() => cache[2302] ?? DecodeString(2302, 36113, 16);
        public static string LoadString2303() => cache[2303] ?? DecodeString(2303, 36129, 11);
        public static string LoadString2304() => cache[2304] ?? DecodeString(2304, 36140, 10);
        public static string LoadString2305() => cache[2305] ?? DecodeString(2305, 36150, 12);
        public static string LoadString2306() => cache[2306] ?? DecodeString(2306, 36162, 9);
        public static string LoadString2307() => cache[2307] ?? DecodeString(2307, 36171, 12);
        public static string LoadString2308() => cache[2308] ?? DecodeString(2308, 36183, 10);
        public static string LoadString2309() => cache[2309] ?? DecodeString(2309, 36193, 18);
        public static string LoadString2310() => cache[2310] ?? DecodeString(2310, 36211, 17);
        public static string LoadString2311() => cache[2311] ?? DecodeString(2311, 36228, 18);
        public static string LoadString2312() => cache[2312] ?? DecodeString(2312, 36246, 14);
        public static string LoadString2313() => cache[2313] ?? DecodeString(2313, 36260, 16);
        public static string LoadString2314() => cache[2314] ?? DecodeString(2314, 36276, 18);
        public static string LoadString2315() => cache[2315] ?? DecodeString(2315, 36294, 18);
        public static string LoadString2316() => cache[2316] ?? DecodeString(2316, 36312, 17);
        public static string LoadString2317() => cache[2317] ?? DecodeString(2317, 36329, 17);
        public static string LoadString2318() => cache[2318] ?? DecodeString(2318, 36346, 19);
        public static string LoadString2319() => cache[2319] ?? DecodeString(2319, 36365, 19);
        public static string LoadString2320() => cache[2320] ?? DecodeString(2320, 36384, 17);
        public static string LoadString2321() => cache[2321] ?? DecodeString(2321, 36401, 10);
        public static string LoadString2322() => cache[2322] ?? DecodeString(2322, 36411, 17);
        public static string LoadString2323() => cache[2323] ?? DecodeString(2323, 36428, 18);
        public static string LoadString2324() => cache[2324] ?? DecodeString(2324, 36446, 18);
        public static string LoadString2325() => cache[2325] ?? DecodeString(2325, 36464, 16);
        public static string LoadString2326() => cache[2326] ?? DecodeString(2326, 36480, 13);
        public static string LoadString2327() => cache[2327] ?? DecodeString(2327, 36493, 10);
        public static string LoadString2328() => cache[2328] ?? DecodeString(2328, 36503, 25);
        public static string LoadString2329() => cache[2329] ?? DecodeString(2329, 36528, 9);
        public static string LoadString2330() => cache[2330] ?? DecodeString(2330, 36537, 29);
        public static string LoadString2331() => cache[2331] ?? DecodeString(2331, 36566, 21);
        public static string LoadString2332() => cache[2332] ?? DecodeString(2332, 36587, 31);
        public static string LoadString2333() => cache[2333] ?? DecodeString(2333, 36618, 16);
        public static string LoadString2334() => cache[2334] ?? DecodeString(2334, 36634, 26);
        public static string LoadString2335() => cache[2335] ?? DecodeString(2335, 36660, 24);
        public static string LoadString2336() => cache[2336] ?? DecodeString(2336, 36684, 7);
        public static string LoadString2337() => cache[2337] ?? DecodeString(2337, 36691, 19);
        public static string LoadString2338() => cache[2338] ?? DecodeString(2338, 36710, 22);
        /// <summary>
        /// Passes 34 as its third argument: 36732 + 34 = 36766, the start of 2340.
        /// </summary>
        public static string LoadString2339() => cache[2339] ?? DecodeString(2339, 36732, 34);
        public static string LoadString2340() => cache[2340] ?? DecodeString(2340, 36766, 18);
        public static string LoadString2341() => cache[2341] ?? DecodeString(2341, 36784, 26);
        public static string LoadString2342() => cache[2342] ?? DecodeString(2342, 36810, 10);
        public static string LoadString2343() => cache[2343] ?? DecodeString(2343, 36820, 10);
        public static string LoadString2344() => cache[2344] ?? DecodeString(2344, 36830, 19);
        public static string LoadString2345() => cache[2345] ?? DecodeString(2345, 36849, 14);
        public static string LoadString2346() => cache[2346] ?? DecodeString(2346, 36863, 10);
        public static string LoadString2347() => cache[2347] ?? DecodeString(2347, 36873, 13);
        public static string LoadString2348() => cache[2348] ?? DecodeString(2348, 36886, 13);
        public static string LoadString2349() => cache[2349] ?? DecodeString(2349, 36899, 13);
        public static string LoadString2350() => cache[2350] ?? DecodeString(2350, 36912, 15);
        public static string LoadString2351() => cache[2351] ?? DecodeString(2351, 36927, 17);
        public static string LoadString2352() => cache[2352] ?? DecodeString(2352, 36944, 17);
        public static string LoadString2353() => cache[2353] ?? DecodeString(2353, 36961, 12);
        public static string LoadString2354() => cache[2354] ?? DecodeString(2354, 36973, 26);
        public static string LoadString2355() => cache[2355] ?? DecodeString(2355, 36999, 21);
        public static string LoadString2356() => cache[2356] ?? DecodeString(2356, 37020, 21);
        public static string LoadString2357() => cache[2357] ?? DecodeString(2357, 37041, 28);
        public static string LoadString2358() => cache[2358] ?? DecodeString(2358, 37069, 20);
        public static string LoadString2359() => cache[2359] ?? DecodeString(2359, 37089, 21);
        public static string LoadString2360() => cache[2360] ?? DecodeString(2360, 37110, 28);
        public static string LoadString2361() => cache[2361] ?? DecodeString(2361, 37138, 27);
        public static string LoadString2362() => cache[2362] ?? DecodeString(2362, 37165, 12);
        public static string LoadString2363() => cache[2363] ?? DecodeString(2363, 37177, 21);
        public static string LoadString2364() => cache[2364] ?? DecodeString(2364, 37198, 29);
        public static string LoadString2365() => cache[2365] ?? DecodeString(2365, 37227, 14);
        public static string LoadString2366() => cache[2366] ?? DecodeString(2366, 37241, 23);
        public static string LoadString2367() => cache[2367] ?? DecodeString(2367, 37264, 28);
        /// <summary>
        /// Entries 2367 and 2368 each pass 28. 37264 + 28 = 37292, and 37292 + 28 = 37320, the
        /// start of 2369.
        /// </summary>
        public static string LoadString2368() => cache[2368] ?? DecodeString(2368, 37292, 28);
        public static string LoadString2369() => cache[2369] ?? DecodeString(2369, 37320, 24);
        public static string LoadString2370() => cache[2370] ?? DecodeString(2370, 37344, 28);
        public static string LoadString2371() => cache[2371] ?? DecodeString(2371, 37372, 25);
        public static string LoadString2372() => cache[2372] ?? DecodeString(2372, 37397, 8);
        public static string LoadString2373() => cache[2373] ?? DecodeString(2373, 37405, 27);
        public static string LoadString2374() => cache[2374] ?? DecodeString(2374, 37432, 10);
        public static string LoadString2375() => cache[2375] ?? DecodeString(2375, 37442, 26);
        public static string LoadString2376() => cache[2376] ?? DecodeString(2376, 37468, 9);
        public static string LoadString2377() => cache[2377] ?? DecodeString(2377, 37477, 31);
        public static string LoadString2378() => cache[2378] ?? DecodeString(2378, 37508, 14);
        public static string LoadString2379() => cache[2379] ?? DecodeString(2379, 37522, 18);
        public static string LoadString2380() => cache[2380] ?? DecodeString(2380, 37540, 10);
        public static string LoadString2381() => cache[2381] ?? DecodeString(2381, 37550, 21);
        public static string LoadString2382() => cache[2382] ?? DecodeString(2382, 37571, 19);
        public static string LoadString2383() => cache[2383] ?? DecodeString(2383, 37590, 25);
        /// <summary>
        /// A short entry between longer ones: 37615 + 3 = 37618 for 2385, then 37618 + 7 = 37625
        /// for 2386.
        /// </summary>
        public static string LoadString2384() => cache[2384] ?? DecodeString(2384, 37615, 3);
        public static string LoadString2385() => cache[2385] ?? DecodeString(2385, 37618, 7);
        public static string LoadString2386() => cache[2386] ?? DecodeString(2386, 37625, 20);
        public static string LoadString2387() => cache[2387] ?? DecodeString(2387, 37645, 26);
        public static string LoadString2388() => cache[2388] ?? DecodeString(2388, 37671, 8);
        public static string LoadString2389() => cache[2389] ?? DecodeString(2389, 37679, 11);
        public static string LoadString2390() => cache[2390] ?? DecodeString(2390, 37690, 31);
        public static string LoadString2391() => cache[2391] ?? DecodeString(2391, 37721, 30);
        public static string LoadString2392() => cache[2392] ?? DecodeString(2392, 37751, 14);
        public static string LoadString2393() => cache[2393] ?? DecodeString(2393, 37765, 9);
        public static string LoadString2394() => cache[2394] ?? DecodeString(2394, 37774, 13);
        public static string LoadString2395() => cache[2395] ?? DecodeString(2395, 37787, 17);
        public static string LoadString2396() => cache[2396] ?? DecodeString(2396, 37804, 16);
        public static string LoadString2397() => cache[2397] ?? DecodeString(2397, 37820, 18);
        public static string LoadString2398() => cache[2398] ?? DecodeString(2398, 37838, 12);
        public static string LoadString2399() => cache[2399] ?? DecodeString(2399, 37850, 27);
        /// <summary>
        /// Entry 2400 starts at 37877, which is 5781 past entry 2300's 36096. That difference
        /// equals the sum of the third arguments of entries 2300 through 2399.
        /// </summary>
        public static string LoadString2400() => cache[2400] ?? DecodeString(2400, 37877, 13);
        public static string LoadString2401() => cache[2401] ?? DecodeString(2401, 37890, 10);
        public static string LoadString2402() => cache[2402] ?? DecodeString(2402, 37900, 9);
        public static string LoadString2403() => cache[2403] ?? DecodeString(2403, 37909, 6);
        public static string LoadString2404() => cache[2404] ?? DecodeString(2404, 37915, 17);
        public static string LoadString2405() => cache[2405] ?? DecodeString(2405, 37932, 19);
        public static string LoadString2406() => cache[2406] ?? DecodeString(2406, 37951, 13);
        public static string LoadString2407() => cache[2407] ?? DecodeString(2407, 37964, 10);
        public static string LoadString2408() => cache[2408] ?? DecodeString(2408, 37974, 18);
        public static string LoadString2409() => cache[2409] ?? DecodeString(2409, 37992, 15);
        public static string LoadString2410() => cache[2410] ?? DecodeString(2410, 38007, 9);
        public static string LoadString2411() => cache[2411] ?? DecodeString(2411, 38016, 19);
        public static string LoadString2412() => cache[2412] ?? DecodeString(2412, 38035, 13);
        public static string LoadString2413() => cache[2413] ?? DecodeString(2413, 38048, 7);
        /// <summary>
        /// Passes 4 as its third argument, among the shortest in this stretch: 38055 + 4 = 38059
        /// for 2415, then 38059 + 6 = 38065 for 2416.
        /// </summary>
        public static string LoadString2414() => cache[2414] ?? DecodeString(2414, 38055, 4);
        public static string LoadString2415() => cache[2415] ?? DecodeString(2415, 38059, 6);
        public static string LoadString2416() => cache[2416] ?? DecodeString(2416, 38065, 12);
        public static string LoadString2417() => cache[2417] ?? DecodeString(2417, 38077, 10);
        public static string LoadString2418() => cache[2418] ?? DecodeString(2418, 38087, 16);
        public static string LoadString2419() => cache[2419] ?? DecodeString(2419, 38103, 15);
        public static string LoadString2420() => cache[2420] ?? DecodeString(2420, 38118, 24);
        public static string LoadString2421() => cache[2421] ?? DecodeString(2421, 38142, 25);
        public static string LoadString2422() => cache[2422] ?? DecodeString(2422, 38167, 19);
        public static string LoadString2423() => cache[2423] ?? DecodeString(2423, 38186, 19);
        public static string LoadString2424() => cache[2424] ?? DecodeString(2424, 38205, 15);
        public static string LoadString2425() => cache[2425] ?? DecodeString(2425, 38220, 14);
        public static string LoadString2426() => cache[2426] ?? DecodeString(2426, 38234, 20);
        public static string LoadString2427() => cache[2427] ?? DecodeString(2427, 38254, 19);
        public static string LoadString2428() => cache[2428] ?? DecodeString(2428, 38273, 19);
        public static string LoadString2429() => cache[2429] ?? DecodeString(2429, 38292, 11);
        public static string LoadString2430() => cache[2430] ?? DecodeString(2430, 38303, 9);
        public static string LoadString2431() => cache[2431] ?? DecodeString(2431, 38312, 18);
        public static string LoadString2432() => cache[2432] ?? DecodeString(2432, 38330, 17);
        public static string LoadString2433() => cache[2433] ?? DecodeString(2433, 38347, 13);
        public static string LoadString2434() => cache[2434] ?? DecodeString(2434, 38360, 9);
        public static string LoadString2435() => cache[2435] ?? DecodeString(2435, 38369, 17);
        public static string LoadString2436() => cache[2436] ?? DecodeString(2436, 38386, 11);
        public static string LoadString2437() => cache[2437] ?? DecodeString(2437, 38397, 6);
        public static string LoadString2438() => cache[2438] ?? DecodeString(2438, 38403, 9);
        public static string LoadString2439() => cache[2439] ?? DecodeString(2439, 38412, 16);
        public static string LoadString2440() => cache[2440] ?? DecodeString(2440, 38428, 9);
        public static string LoadString2441() => cache[2441] ?? DecodeString(2441, 38437, 19);
        public static string LoadString2442() => cache[2442] ?? DecodeString(2442, 38456, 18);
        public static string LoadString2443() => cache[2443] ?? DecodeString(2443, 38474, 13);
        public static string LoadString2444() => cache[2444] ?? DecodeString(2444, 38487, 11);
        public static string LoadString2445() => cache[2445] ?? DecodeString(2445, 38498, 15);
        public static string LoadString2446() => cache[2446] ?? DecodeString(2446, 38513, 13);
        /// <summary>
        /// Entries 2447 and 2448 each pass 25, and the next two, 2449 and 2450, each pass 21. The
        /// second arguments run 38526, 38551, 38576, 38597, reaching 38618 for 2451.
        /// </summary>
        public static string LoadString2447() => cache[2447] ?? DecodeString(2447, 38526, 25);
        public static string LoadString2448() => cache[2448] ?? DecodeString(2448, 38551, 25);
        public static string LoadString2449() => cache[2449] ?? DecodeString(2449, 38576, 21);
        public static string LoadString2450() => cache[2450] ?? DecodeString(2450, 38597, 21);
        public static string LoadString2451() => cache[2451] ?? DecodeString(2451, 38618, 10);
        public static string LoadString2452() => cache[2452] ?? DecodeString(2452, 38628, 8);
        public static string LoadString2453() => cache[2453] ?? DecodeString(2453, 38636, 11);
        public static string LoadString2454() => cache[2454] ?? DecodeString(2454, 38647, 8);
        public static string LoadString2455() => cache[2455] ?? DecodeString(2455, 38655, 10);
        public static string LoadString2456() => cache[2456] ?? DecodeString(2456, 38665, 9);
        public static string LoadString2457() => cache[2457] ?? DecodeString(2457, 38674, 11);
        public static string LoadString2458() => cache[2458] ?? DecodeString(2458, 38685, 19);
        public static string LoadString2459() => cache[2459] ?? DecodeString(2459, 38704, 18);
        public static string LoadString2460() => cache[2460] ?? DecodeString(2460, 38722, 9);
        public static string LoadString2461() => cache[2461] ?? DecodeString(2461, 38731, 7);
        public static string LoadString2462() => cache[2462] ?? DecodeString(2462, 38738, 13);
        public static string LoadString2463() => cache[2463] ?? DecodeString(2463, 38751, 10);
        public static string LoadString2464() => cache[2464] ?? DecodeString(2464, 38761, 10);
        public static string LoadString2465() => cache[2465] ?? DecodeString(2465, 38771, 8);
        public static string LoadString2466() => cache[2466] ?? DecodeString(2466, 38779, 13);
        public static string LoadString2467() => cache[2467] ?? DecodeString(2467, 38792, 10);
        public static string LoadString2468() => cache[2468] ?? DecodeString(2468, 38802, 10);
        public static string LoadString2469() => cache[2469] ?? DecodeString(2469, 38812, 13);
        public static string LoadString2470() => cache[2470] ?? DecodeString(2470, 38825, 10);
        public static string LoadString2471() => cache[2471] ?? DecodeString(2471, 38835, 10);
        public static string LoadString2472() => cache[2472] ?? DecodeString(2472, 38845, 8);
        public static string LoadString2473() => cache[2473] ?? DecodeString(2473, 38853, 13);
        public static string LoadString2474() => cache[2474] ?? DecodeString(2474, 38866, 13);
        public static string LoadString2475() => cache[2475] ?? DecodeString(2475, 38879, 12);
        public static string LoadString2476() => cache[2476] ?? DecodeString(2476, 38891, 12);
        /// <summary>
        /// Entries 2477 through 2479 each pass 18, so their second arguments step evenly: 38903,
        /// 38921, 38939, then 38957 for 2480.
        /// </summary>
        public static string LoadString2477() => cache[2477] ?? DecodeString(2477, 38903, 18);
        public static string LoadString2478() => cache[2478] ?? DecodeString(2478, 38921, 18);
        public static string LoadString2479() => cache[2479] ?? DecodeString(2479, 38939, 18);
        public static string LoadString2480() => cache[2480] ?? DecodeString(2480, 38957, 17);
        public static string LoadString2481() => cache[2481] ?? DecodeString(2481, 38974, 23);
        public static string LoadString2482() => cache[2482] ?? DecodeString(2482, 38997, 24);
        public static string LoadString2483() => cache[2483] ?? DecodeString(2483, 39021, 18);
        public static string LoadString2484() => cache[2484] ?? DecodeString(2484, 39039, 17);
        public static string LoadString2485() => cache[2485] ?? DecodeString(2485, 39056, 18);
        public static string LoadString2486() => cache[2486] ?? DecodeString(2486, 39074, 12);
        public static string LoadString2487() => cache[2487] ?? DecodeString(2487, 39086, 11);
        public static string LoadString2488() => cache[2488] ?? DecodeString(2488, 39097, 24);
        public static string LoadString2489() => cache[2489] ?? DecodeString(2489, 39121, 21);
        public static string LoadString2490() => cache[2490] ?? DecodeString(2490, 39142, 14);
        public static string LoadString2491() => cache[2491] ?? DecodeString(2491, 39156, 26);
        public static string LoadString2492() => cache[2492] ?? DecodeString(2492, 39182, 20);
        public static string LoadString2493() => cache[2493] ?? DecodeString(2493, 39202, 21);
        public static string LoadString2494() => cache[2494] ?? DecodeString(2494, 39223, 23);
        public static string LoadString2495() => cache[2495] ?? DecodeString(2495, 39246, 12);
        public static string LoadString2496() => cache[2496] ?? DecodeString(2496, 39258, 10);
        public static string LoadString2497() => cache[2497] ?? DecodeString(2497, 39268, 8);
        public static string LoadString2498() => cache[2498] ?? DecodeString(2498, 39276, 12);
        public static string LoadString2499() => cache[2499] ?? DecodeString(2499, 39288, 17);
        /// <summary>
        /// Entry 2500 starts at 39305, which is 1428 past entry 2400's 37877.
        /// </summary>
        public static string LoadString2500() => cache[2500] ?? DecodeString(2500, 39305, 16);
        public static string LoadString2501() => cache[2501] ?? DecodeString(2501, 39321, 21);
        /// <summary>
        /// Begins a run of longer entries, 2502 through 2515. Their third arguments are 85, 41, 68,
        /// 62, 48, 38, 60, 37, 44, 32, 23, 48, 33 and 97. These sum to 716, so the chain goes from
        /// 39342 here to 40058 at entry 2516, which matches that entry's second argument.
        /// </summary>
        public static string LoadString2502() => cache[2502] ?? DecodeString(2502, 39342, 85);
        public static string LoadString2503() => cache[2503] ?? DecodeString(2503, 39427, 41);
        public static string LoadString2504() => cache[2504] ?? DecodeString(2504, 39468, 68);
        public static string LoadString2505() => cache[2505] ?? DecodeString(2505, 39536, 62);
        public static string LoadString2506() => cache[2506] ?? DecodeString(2506, 39598, 48);
        public static string LoadString2507() => cache[2507] ?? DecodeString(2507, 39646, 38);
        public static string LoadString2508() => cache[2508] ?? DecodeString(2508, 39684, 60);
        public static string LoadString2509() => cache[2509] ?? DecodeString(2509, 39744, 37);
        public static string LoadString2510() => cache[2510] ?? DecodeString(2510, 39781, 44);
        public static string LoadString2511() => cache[2511] ?? DecodeString(2511, 39825, 32);
        public static string LoadString2512() => cache[2512] ?? DecodeString(2512, 39857, 23);
        public static string LoadString2513() => cache[2513] ?? DecodeString(2513, 39880, 48);
        public static string LoadString2514() => cache[2514] ?? DecodeString(2514, 39928, 33);
        /// <summary>
        /// Passes 97, the second largest third argument in the run after 2256's 121. 39961 + 97 =
        /// 40058, where 2516 starts and the shorter entries resume.
        /// </summary>
        public static string LoadString2515() => cache[2515] ?? DecodeString(2515, 39961, 97);
        public static string LoadString2516() => cache[2516] ?? DecodeString(2516, 40058, 19);
        public static string LoadString2517() => cache[2517] ?? DecodeString(2517, 40077, 20);
        public static string LoadString2518() => cache[2518] ?? DecodeString(2518, 40097, 14);
        public static string LoadString2519() => cache[2519] ?? DecodeString(2519, 40111, 7);
        public static string LoadString2520() => cache[2520] ?? DecodeString(2520, 40118, 13);
        /// <summary>
        /// 2521 passes 7 and 2522 passes 5, so the chain moves from 40131 to 40138 and then to
        /// 40143 for 2523.
        /// </summary>
        public static string LoadString2521() => cache[2521] ?? DecodeString(2521, 40131, 7);
        public static string LoadString2522() => cache[2522] ?? DecodeString(2522, 40138, 5);
        public static string LoadString2523() => cache[2523] ?? DecodeString(2523, 40143, 12);
        public static string LoadString2524() => cache[2524] ?? DecodeString(2524, 40155, 10);
        public static string LoadString2525() => cache[2525] ?? DecodeString(2525, 40165, 12);
        public static string LoadString2526() => cache[2526] ?? DecodeString(2526, 40177, 11);
        public static string LoadString2527() => cache[2527] ?? DecodeString(2527, 40188, 9);
        public static string LoadString2528() => cache[2528] ?? DecodeString(2528, 40197, 13);
        public static string LoadString2529() => cache[2529] ?? DecodeString(2529, 40210, 11);
        public static string LoadString2530() => cache[2530] ?? DecodeString(2530, 40221, 11);
        public static string LoadString2531() => cache[2531] ?? DecodeString(2531, 40232, 13);
        public static string LoadString2532() => cache[2532] ?? DecodeString(2532, 40245, 13);
        public static string LoadString2533() => cache[2533] ?? DecodeString(2533, 40258, 15);
        public static string LoadString2534() => cache[2534] ?? DecodeString(2534, 40273, 12);
        public static string LoadString2535() => cache[2535] ?? DecodeString(2535, 40285, 12);
        public static string LoadString2536() => cache[2536] ?? DecodeString(2536, 40297, 13);
        public static string LoadString2537() => cache[2537] ?? DecodeString(2537, 40310, 11);
        public static string LoadString2538() => cache[2538] ?? DecodeString(2538, 40321, 11);
        public static string LoadString2539() => cache[2539] ?? DecodeString(2539, 40332, 9);
        public static string LoadString2540() => cache[2540] ?? DecodeString(2540, 40341, 19);
        public static string LoadString2541() => cache[2541] ?? DecodeString(2541, 40360, 17);
        public static string LoadString2542() => cache[2542] ?? DecodeString(2542, 40377, 10);
        public static string LoadString2543() => cache[2543] ?? DecodeString(2543, 40387, 11);
        public static string LoadString2544() => cache[2544] ?? DecodeString(2544, 40398, 11);
        public static string LoadString2545() => cache[2545] ?? DecodeString(2545, 40409, 9);
        public static string LoadString2546() => cache[2546] ?? DecodeString(2546, 40418, 11);
        public static string LoadString2547() => cache[2547] ?? DecodeString(2547, 40429, 8);
        public static string LoadString2548() => cache[2548] ?? DecodeString(2548, 40437, 16);
        public static string LoadString2549() => cache[2549] ?? DecodeString(2549, 40453, 16);
        public static string LoadString2550() => cache[2550] ?? DecodeString(2550, 40469, 15);
        public static string LoadString2551() => cache[2551] ?? DecodeString(2551, 40484, 13);
        public static string LoadString2552() => cache[2552] ?? DecodeString(2552, 40497, 16);
        public static string LoadString2553() => cache[2553] ?? DecodeString(2553, 40513, 19);
        public static string LoadString2554() => cache[2554] ?? DecodeString(2554, 40532, 23);
        public static string LoadString2555() => cache[2555] ?? DecodeString(2555, 40555, 14);
        public static string LoadString2556() => cache[2556] ?? DecodeString(2556, 40569, 9);
        public static string LoadString2557() => cache[2557] ?? DecodeString(2557, 40578, 18);
        public static string LoadString2558() => cache[2558] ?? DecodeString(2558, 40596, 18);
        public static string LoadString2559() => cache[2559] ?? DecodeString(2559, 40614, 17);
        public static string LoadString2560() => cache[2560] ?? DecodeString(2560, 40631, 13);
        public static string LoadString2561() => cache[2561] ?? DecodeString(2561, 40644, 11);
        public static string LoadString2562() => cache[2562] ?? DecodeString(2562, 40655, 18);
        public static string LoadString2563() => cache[2563] ?? DecodeString(2563, 40673, 16);
        public static string LoadString2564() => cache[2564] ?? DecodeString(2564, 40689, 16);
        public static string LoadString2565() => cache[2565] ?? DecodeString(2565, 40705, 14);
        public static string LoadString2566() => cache[2566] ?? DecodeString(2566, 40719, 10);
        /// <summary>
        /// Passes 7 from 40729, giving 40736 for 2568. The following entries 2568 to 2570 pass 17,
        /// 21 and 23, reaching 40797 for 2571.
        /// </summary>
        public static string LoadString2567() => cache[2567] ?? DecodeString(2567, 40729, 7);
        public static string LoadString2568() => cache[2568] ?? DecodeString(2568, 40736, 17);
        public static string LoadString2569() => cache[2569] ?? DecodeString(2569, 40753, 21);
        public static string LoadString2570() => cache[2570] ?? DecodeString(2570, 40774, 23);
        public static string LoadString2571() => cache[2571] ?? DecodeString(2571, 40797, 14);
        public static string LoadString2572() => cache[2572] ?? DecodeString(2572, 40811, 18);
        public static string LoadString2573() => cache[2573] ?? DecodeString(2573, 40829, 21);
        public static string LoadString2574() => cache[2574] ?? DecodeString(2574, 40850, 18);
        public static string LoadString2575() => cache[2575] ?? DecodeString(2575, 40868, 9);
        public static string LoadString2576() => cache[2576] ?? DecodeString(2576, 40877, 9);
        public static string LoadString2577() => cache[2577] ?? DecodeString(2577, 40886, 7);
        public static string LoadString2578() => cache[2578] ?? DecodeString(2578, 40893, 15);
        public static string LoadString2579() => cache[2579] ?? DecodeString(2579, 40908, 14);
        public static string LoadString2580() => cache[2580] ?? DecodeString(2580, 40922, 11);
        public static string LoadString2581() => cache[2581] ?? DecodeString(2581, 40933, 9);
        public static string LoadString2582() => cache[2582] ?? DecodeString(2582, 40942, 17);
        public static string LoadString2583() => cache[2583] ?? DecodeString(2583, 40959, 16);
        public static string LoadString2584() => cache[2584] ?? DecodeString(2584, 40975, 14);
        public static string LoadString2585() => cache[2585] ?? DecodeString(2585, 40989, 21);
        public static string LoadString2586() => cache[2586] ?? DecodeString(2586, 41010, 14);
        public static string LoadString2587() => cache[2587] ?? DecodeString(2587, 41024, 14);
        public static string LoadString2588() => cache[2588] ?? DecodeString(2588, 41038, 12);
        public static string LoadString2589() => cache[2589] ?? DecodeString(2589, 41050, 13);
        public static string LoadString2590() => cache[2590] ?? DecodeString(2590, 41063, 16);
        public static string LoadString2591() => cache[2591] ?? DecodeString(2591, 41079, 21);
        public static string LoadString2592() => cache[2592] ?? DecodeString(2592, 41100, 22);
        public static string LoadString2593() => cache[2593] ?? DecodeString(2593, 41122, 12);
        /// <summary>
        /// Passes 63, a long range near the end of the run: 41134 + 63 = 41197, the second argument
        /// of the last accessor.
        /// </summary>
        public static string LoadString2594() => cache[2594] ?? DecodeString(2594, 41134, 63);
        /// <summary>
        /// Final accessor in this run. Its range ends at 41197 + 7 = 41204, so the 422 entries
        /// together cover 41204 - 34411 = 6793 positions, which is the sum of all their third
        /// arguments. Any entry added after 2595 that continues the chain would pass 41204 as its
        /// second argument.
        /// </summary>
        public static string LoadString2595() => cache[2595] ?? DecodeString(2595, 41197, 7);
    }
}
