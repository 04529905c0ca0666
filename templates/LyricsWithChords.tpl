{\rtf1\ansi\ansicpg932\deff0\deflang1033\deflangfe1041{\fonttbl{\f0\fmodern\fprq1\fcharset128 \'82\'6c\'82\'72 \'83\'53\'83\'56\'83\'62\'83\'4e;}}
{\colortbl ;\red0\green0\blue0;}
\viewkind4\uc1\pard\cf1\lang1041\f0\fs18 //\u12467?\u12540?\u12489?\u-28622?\u-30644?\u20184?\u12365?\u27468?\u-30114?\u12459?\u12540?\u12489?\par
//\u12302? \u22823?\u12365?\u12394?\u21476?\u26178?\u-30200? \u12303? ( My Grandfather's Clock  Henry Clay Work \u20316?\u-30114?\u12539?\u20316?\u26354? 1876 \u24180? )\par
\par
C              G              Am7            F\par
My grandfather's clock was too large for the shelf,\par
C              G              C\par
So it stood ninety years on the floor;\par
C              G              Am7            F\par
It was taller by half than the old man himself,\par
C              G              C\par
Though it weighed not a pennyweight more.\par
\par
C              G              Am7            F\par
It was bought on the morn of the day that he was born,\par
C              G              C\par
And was always his treasure and pride;\par
C              G              Am7            F\par
But it stopped short never to go again,\par
C              G              C\par
When the old man died.\par
}
