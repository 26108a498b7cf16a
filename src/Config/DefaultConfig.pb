NetflixYouTube Music	- YouTube	| Disney+0Prime Video"Prime Video:"Amazon.com: Watch
| Huluon Vimeo"0EnglishEnglish"en:П÷┤╨П÷┤╦p,xБ─┬░"1SpanishEspaц╠ol"es:П÷┤╙П÷┤╦p+xЦ─┬░"1French	Franц╖ais"fr:П÷┤╚П÷┤╥p*xД─┬░"/GermanDeutsch"de:П÷┤╘П÷┤╙p)xЕ─┬░"1ItalianItaliano"it:П÷┤╝П÷┤╧p(xФ─┬░"3	Japanese	Ф≈╔Ф°╛Х╙·"ja:П÷┤╞П÷┤╣p'xГ─┬░"/ChineseД╦╜Ф√┤"zh:П÷┤╗П÷┤Ёp&xХ─┬░"1
Korean	М∙°Й╣╜Л√╢"ko:П÷┤╟П÷┤╥p%xИ─┬░"6
Portuguese
Portuguц╙s"pt:П÷┤╖П÷┤╥p$xЙ─┬░"9HindiЮ╓╧Ю╓©Ю╓╗Ю╔█Ю╓╕Ю╔─"hi:П÷┤╝П÷┤Ёp#xК─┬░"6Arabicь╖ы└ь╧ь╠ь╗ы┼ь╘"ar:П÷┤╦П÷┤╕p"xЛ─┬░"1Dutch
Nederlands"nl:П÷┤ЁП÷┤╠p!xМ─┬░"0SwedishSvenska"sv:П÷┤╦П÷┤╙p xН─┬░"8	NorwegianNorsk"no"nb"nn:П÷┤ЁП÷┤╢pxО─┬░"7Russianп═я┐я│я│п╨п╦п╧"ru:П÷┤╥П÷┤╨pxП─┬░"9P	CantoneseГ╡╣Х╙·"yue"zh-HK:П÷┤╜П÷┤╟pxЯ─┬░";;PunjabiЮ╗╙Ю╘╟Ю╗°Ю╗╬Ю╗╛Ю╘─"pa:П÷┤╝П÷┤ЁpxР─┬░"/.Thai	Ю╧└Ю╦≈Ю╦╒"th:П÷┤╧П÷┤╜pxС─┬░":/
VietnameseTiА╨©ng ViА╩┤t"vi:П÷┤╩П÷┤ЁpxТ─┬░"<0
IndonesianBahasa Indonesia"id:П÷┤╝П÷┤╘pxУ─┬░"41MalayBahasa Melayu"ms:П÷┤╡П÷┤╬pxЖ─┬░"1TurkishTц╪rkц╖e"tr:П÷┤╧П÷┤╥pxВ─┬░".:Urduь╖ь╠ь╞ы┬"ur:П÷┤╣П÷┤╟pxЬ─┬░"8=MarathiЮ╓╝Ю╓╟Ю╓╬Ю╓═Ю╔─"mr:П÷┤╝П÷┤ЁpxЫ─┬░"2YSwahili	Kiswahili"sw:П÷┤╟П÷┤╙pxЗ─┬░",eTwiTwi"ak"tw:П÷┤╛П÷┤╜pxШ─┬░"3CPersian
ы│ь╖ь╠ьЁш▄"fa:П÷┤╝П÷┤╥pxЭ─┬░".PolishPolski"pl:П÷┤╣П÷┤╠pxЩ─┬░"8─FilipinoFilipino"fil"tl:П÷┤╣П÷┤╜pxЧ─┬░".FinnishSuomi"fi:П÷┤╚П÷┤╝pxЪ─┬░"1	HungarianMagyar"hu:П÷┤╜П÷┤╨px──┬░"0Czech	д▄eе║tina"cs:П÷┤╗П÷┤©px│─┬░"-DanishDansk"da:П÷┤╘П÷┤╟px┌─┬░"7Greekн∙н╩н╩н╥н╫н╧н╨н╛"el:П÷┤╛П÷┤╥px┐─┬░"? 	Ukrainianпёп╨я─п╟я≈п╫я│я▄п╨п╟"uk:П÷┤╨П÷┤╕p
x└─┬░"2RomanianRomц╒nд┐"ro:П÷┤╥П÷┤╢p	x┘─┬░"=	Bulgarianп▒я┼п╩пЁп╟я─я│п╨п╦"bg:П÷┤╖П÷┤╛px├─┬░"5Serbianп║я─п©я│п╨п╦"sr:П÷┤╥П÷┤╦px┤─┬░"7┌Hebrew
в╒в▒в╗в≥в╙"he"iw:П÷┤╝П÷┤╠px┬─┬░"1GUzbek
Oй╩zbekcha"uz:П÷┤╨П÷┤©px┴─┬░"2CroatianHrvatski"hr:П÷┤╜П÷┤╥px┼─┬░"0[YorubaYorц╧bц║"yo:П÷┤ЁП÷┤╛px▀─┬░"5]AmharicА┼═А┬⌡А┬╜А┼⌡"am:П÷┤╙П÷┤╧px▄─┬░"-aZuluisiZulu"zu:П÷┤©П÷┤╕px█─┬░:└*eau*ueu*oia*eou*ooi*eei*oei*aeo*iou*uou*uai*aii*ieu*uie*ioe*eue*ioa*ioi*eoi*ooe*uei*oau*aie*aoi*eia*iao*oie*uau*uee*uoi*uea*uia*uio*ooa*ooo*euo*oue*aai*eoe*eoa*aea*aue*uae*aou*uoe*ioo*iia*oae*eoo*uoo*ouo*aui*iai*aiu*oii*iii*iuo*oeo*aaa*aio*iau*uao*iei*oee*eeu*ueo*iua*aua*eio*eai*oio*eii*oeu*oui*uiu*iea*eui:#:::;:':$Bg2gBl8rBb2bBb2cBy2kBh2oBw3cJ?J!J]Rб©Rб║R/R\R#ZgEZH4b|b\b*b-bБ─■j| j: jw r|r/r\r"r;r:ZC:┌┐E╚°│╗┌D▐≈F┌OШЭP≤≥
C:┌=;. ]▓ШЭ≤≥ C:╚E°│╗┌D≈╒=8╓╘Ъ╖╕╙ !"HIJ6²╡┌┐└╨9╒╔б]^┐й@└р<┘зx├┤БN┬Й3╩╪┴┼▀Рё▌З7░╒(
english1млл>млл=%млL>-млL?2english1╒(
english2млл>млл=%млL>-млL?2english2╒(
spanish1млл>млл=%млL>-млL?2spanish1╒(
spanish2млл>млл=%млL>-млL?2spanish2╒&
french1млл>млл=%млL>-млL?2french1╒&
french2млл>млл=%млL>-млL?2french2╒&
german1млл>млл=%млL>-млL?2german1╒&
german3млл>млл=%млL>-млL?2german3╒(
italian1млл>млл=%млL>-млL?2italian1╒(
italian2млл>млл=%млL>-млL?2italian2╒.
portuguese1млл>млл=%млL>-млL?2portuguese1╒.
portuguese2млл>млл=%млL>-млL?2portuguese2╒*
	japanese1млл>млл=%млL>-млL?2	japanese1╒*
	japanese2млл>млл=%млL>-млL?2	japanese2╒(
chinese1млл>млл=%млL>-млL?2chinese1╒(
chinese2млл>млл=%млL>-млL?2chinese2╒&
korean1млл>млл=%млL>-млL?2korean1╒&
korean2млл>млл=%млL>-млL?2korean2╒$
hindi1млл>млл=%млL>-млL?2hindi1╒$
hindi2млл>млл=%млL>-млL?2hindi2╒&
arabic1млл>млл=%млL>-млL?2arabic1╒&
arabic2млл>млл=%млL>-млL?2arabic2╒$
dutch1млл>млл=%млL>-млL?2dutch1╒$
dutch2млл>млл=%млL>-млL?2dutch2╒(
swedish1млл>млл=%млL>-млL?2swedish1╒(
swedish2млл>млл=%млL>-млL?2swedish2╒,

norwegian1млл>млл=%млL>-млL?2
norwegian1╒,

norwegian2млл>млл=%млL>-млL?2
norwegian2╒(
russian1млл>млл=%млL>-млL?2russian1╒(
russian2млл>млл=%млL>-млL?2russian2╒,

cantonese1млл>млл=%млL>-млL?2
cantonese1╒,

cantonese2млл>млл=%млL>-млL?2
cantonese2╒(
punjabi1млл>млл=%млL>-млL?2punjabi1╒(
punjabi2млл>млл=%млL>-млL?2punjabi2╒"
thai1млл>млл=%млL>-млL?2thai1╒"
thai2млл>млл=%млL>-млL?2thai2╒.
vietnamese1млл>млл=%млL>-млL?2vietnamese1╒.
vietnamese2млл>млл=%млL>-млL?2vietnamese2╒.
indonesian1млл>млл=%млL>-млL?2indonesian1╒.
indonesian2млл>млл=%млL>-млL?2indonesian2╒$
malay1млл>млл=%млL>-млL?2malay1╒$
malay2млл>млл=%млL>-млL?2malay2╒(
turkish1млл>млл=%млL>-млL?2turkish1╒(
turkish2млл>млл=%млL>-млL?2turkish2╒"
urdu1млл>млл=%млL>-млL?2urdu1╒"
urdu2млл>млл=%млL>-млL?2urdu2╒(
marathi1млл>млл=%млL>-млL?2marathi1╒(
marathi2млл>млл=%млL>-млL?2marathi2╒(
swahili1млл>млл=%млL>-млL?2swahili1╒(
swahili2млл>млл=%млL>-млL?2swahili2╒ 
twi1млл>млл=%млL>-млL?2twi1╒ 
twi2млл>млл=%млL>-млL?2twi2╒(
persian1млл>млл=%млL>-млL?2persian1╒(
persian2млл>млл=%млL>-млL?2persian2╒&
polish1млл>млл=%млL>-млL?2polish1╒&
polish2млл>млл=%млL>-млL?2polish2╒*
	filipino1млл>млл=%млL>-млL?2	filipino1╒*
	filipino2млл>млл=%млL>-млL?2	filipino2╒(
finnish1млл>млл=%млL>-млL?2finnish1╒(
finnish2млл>млл=%млL>-млL?2finnish2╒,

hungarian1млл>млл=%млL>-млL?2
hungarian1╒,

hungarian2млл>млл=%млL>-млL?2
hungarian2╒$
czech1млл>млл=%млL>-млL?2czech1╒$
czech2млл>млл=%млL>-млL?2czech2╒&
danish1млл>млл=%млL>-млL?2danish1╒&
danish2млл>млл=%млL>-млL?2danish2╒$
greek1млл>млл=%млL>-млL?2greek1╒$
greek2млл>млл=%млL>-млL?2greek2╒,

ukrainian1млл>млл=%млL>-млL?2
ukrainian1╒,

ukrainian2млл>млл=%млL>-млL?2
ukrainian2╒*
	romanian1млл>млл=%млL>-млL?2	romanian1╒*
	romanian2млл>млл=%млL>-млL?2	romanian2╒(
serbian1млл>млл=%млL>-млL?2serbian1╒(
serbian2млл>млл=%млL>-млL?2serbian2╒,

bulgarian1млл>млл=%млL>-млL?2
bulgarian1╒,

bulgarian2млл>млл=%млL>-млL?2
bulgarian2╒&
hebrew1млл>млл=%млL>-млL?2hebrew1╒&
hebrew2млл>млл=%млL>-млL?2hebrew2╒$
uzbek1млл>млл=%млL>-млL?2uzbek1╒$
uzbek2млл>млл=%млL>-млL?2uzbek2╡	