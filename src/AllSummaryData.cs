/// <summary>
/// Keeps two static tables: allFontSizes, a list of integers, and allSummaries, short plot
/// summaries of classic stories, each wrapped in a SummaryData. Every summary takes its ID from the
/// shared counter id through id++, so IDs run 1, 2, 3 in listing order and the summary with ID n
/// sits at index n - 1. Both arrays hold 66 entries. Inserting a summary in the middle of the list
/// shifts the ID of every summary after it.
/// </summary>
public class AllSummaryData
{
    /// <summary>
    /// Static initializers run in the order the fields are written, so this counter is set to 1
    /// before allSummaries is built. If it were moved below that array, it would still be 0 during
    /// the build and the summaries would be numbered 0 to 65. Each id++ returns the current value
    /// and then adds one, so once the table is built the counter holds 67. It is public and
    /// writable, so any later id++ continues from 67 rather than from 1.
    /// </summary>
    public static int id = 1;

    //--------- all sizes for all summaries of the application ---------//
    public static int[] allFontSizes = new int[]
    {
        60
        ,73
        ,117
        ,87
        ,99
        ,63
        ,74
        ,64
        ,66
        ,116
        ,112
        ,57
        ,82
        ,75
        ,74
        ,120
        ,89
        ,147
        ,111
        ,67
        ,63
        ,75
        ,66
        ,57
        ,73
        ,68
        ,59
        ,116
        ,74
        ,74
        ,72
        ,100
        ,59
        ,65
        ,112
        ,52
        ,78
        ,63
        ,65
        ,115
        ,71
        ,88
        ,78
        ,135
        ,130
        ,57
        ,82
        ,133
        ,73
        ,121
        ,133
        ,73
        ,101
        ,78
        ,73
        ,66
        ,100
        ,92
        ,73
        ,68
        ,54
        ,77
        ,80
        ,50
        ,78
        ,130
    };
    //--------- all sizes for all summaries of the application ---------//


    //---------------- all summary texts for the application -------------------//
    public static SummaryData[] allSummaries = new SummaryData[]
    {
        new SummaryData(
        id++,
        "Young Alice follows the White Rabbit down a rabbit hole, beginning a magical series of adventures with the Mad Hatter, the Red Queen, and others who will transform her in many ways.")

        ,new SummaryData(
         id++,
        "Rebellious Peter Rabbit disobeys his mother and enters Mr. McGregor's garden to snack on some vegetables. Peter is spotted, then he loses his jacket and shoes as he is chased toward home!")
        ,new SummaryData(
            id++,
            "A peasant’s wife, desperate for a child, trades a beggar some food for a barleycorn that magically sprouts into the lovely but tiny Thumbelina. One evening a toad kidnaps the young girl to become a bride for his son. With the help of some animal friends, Thumbelina is able to escape. She eventually meets and marries a flower-fairy prince who is just her size.")
        ,new SummaryData(
            id++,
            "Lost in the woods, a brother and sister discover a large cottage built of gingerbread and cake. The owner, a blind witch, lures them inside in hopes of eating them for dinner!")
        ,new SummaryData(
            id++,
            "A king locks a miller's daughter in a tower and demands she spin straw into gold. When she cannot, she makes a deal with an imp who can use his magic to spin straw into gold. Unfortunately, it is a bad deal for the girl, and it can only be broken if she can guess the imp's name.")
        ,new SummaryData(
            id++, 
            "Mary, a spoiled orphan girl, is sent to live with her uncle in England. Mary finds a key to a secret garden, and she and a friend investigate a strange crying sound to see who it might be.")
        ,new SummaryData(
            id++,
            "Dorothy, a farm girl from Kansas, is caught in a cyclone and transported to the Land of Oz. There, she meets new friends and enemies on her magical journey down the yellow brick road to meet the wizard who may have the power to send her home." )
        ,new SummaryData(
            id++,
            "In 1872, a time before airplane travel, a rich Englishman named Fogg makes a bet that he can travel all the way around the world in 80 days. Fogg has many adventures through Egypt, India, Hong Kong, and beyond as he races by train, boat, elephant, and any means necessary to try to win the bet.")
        ,new SummaryData(
            id++,
            "After her father's fortune is lost at sea, Belle leaves home to live in a palace with a hideous beast under a magical curse. The beast tends to her well, but Belle becomes homesick and is allowed to go home for one week. When she is away longer than a week, the beast is heartbroken and longs for her return.")
        ,new SummaryData(
            id++,
            "Black Beauty is a horse who tells his autobiography, starting from his days as a young colt on an English farm, to pulling cabs in London, to retiring in the country.  Black Beauty tells many details, lessons, and morals about horses.")
        ,new SummaryData(
            id++,
            "Cinderella is a girl treated as a servant by her stepmother and stepsisters. A fairy godmother magically helps Cinderella attend a prince's ball, where the prince falls for her without knowing her name. In her haste to get home before the magic ends, Cinderella loses one of her glass slippers at the ball. The prince then uses the glass slipper to try to find Cinderella among all the women in the kingdom.")
        ,new SummaryData(
            id++,
            "Three bears leave their home for a walk in the woods while their porridge cools. Goldilocks sneaks into their house, eats their porridge, breaks a chair, and is found asleep in one of their beds when they return home!")
        ,new SummaryData(
            id++,
            "Lemuel Gulliver is shipwrecked on the island country of Lilliput. The people there are 6 inches tall and at first welcome him. Later, Gulliver displeases the king and is forced to flee to neighboring islands. He meets giants, pirates, and a magician as he tries to find a way home.")
        ,new SummaryData(
            id++,
            "Jack trades his family's only cow for magic beans. Overnight, the beans grow to be a tall beanstalk that touches the clouds. Jack climbs the beanstalk and meets a giant as he tries to find the goose that lays the golden eggs.")
        ,new SummaryData(
            id++,
            "Little Red Riding Hood brings food to her grandmother's house, but when she arrives, a hungry wolf is pretending to be her grandmother. Little Red notices that the wolf does not look like the grandmother, and a helpful hunter arrives to stop her from being eaten.")
        ,new SummaryData(
            id++,
            "A boy who can fly and never grows up magically brings John, Wendy, and Michael Darling to his home, the island of Neverland. There they meet the Lost Boys, mermaids, and pirates during their many adventures. ")
        ,new SummaryData(
            id++,
            "A miller's very special cat tricks a magical ogre and the king to help his master win the princess’ hand in marriage.")
        ,new SummaryData(
            id++,
            "A young girl with long, golden hair is locked in a tower by the magical witch, Dame Gothel. When Dame Gothel is away, a prince climbs the tower. Together, he and Rapunzel plan to escape and live happily ever after.")
        ,new SummaryData(
            id++,
            "A queen with a magic mirror becomes jealous of her stepdaughter Snow White’s beauty. The queen tries several times to kill Snow White, but seven dwarfs and a prince come to her rescue.")
        ,new SummaryData(
            id++,
            "When Lord and Lady Greystoke perish in the jungles of Africa, their baby is adopted by the female ape, Kala.  Kala raises baby John Clayton as Tarzan the ape-man. Tarzan becomes a skilled hunter, and he and his tribe eventually battle Kerchak, the enemy ape. Years later, Tarzan is found by Jane Porter and his cousin, William Clayton.")
        ,new SummaryData(
            id++,
            "A vain emperor hires two men to make him the finest suit. The men are tricksters who pretend to use fabric that is invisible to anyone who is hopelessly stupid. Not wanting to seem stupid, the emperor won't admit he can't see the fabric, and he foolishly walks through the town wearing no clothes at all!")
        ,new SummaryData(
            id++,
            "The Jungle Book is a collection of stories about animals and people in the Indian jungle. There are several stories about an abandoned man-cub named Mowgli, and another is about a mongoose named Rikki-Tikki-Tavi.")
        ,new SummaryData(
            id++,
            "A young mermaid girl yearns to experience life on dry land after saving a prince from drowning. She gets a magic potion from the Sea Witch that trades her voice for a chance to have legs and dance with her prince.")
        ,new SummaryData(
            id++,
            "A young girl receives a present, a wooden nutcracker carved in the shape of a soldier. The nutcracker magically grows to life size and battles an army of mice and their king. The Nutcracker is later transformed into a handsome prince who leads the girl to a lovely kingdom.")
        ,new SummaryData(
            id++,
            "A poor boy named Tom and the young Prince Edward are nearly twins, and they change clothes temporarily for fun. When they are separated, Tom must pretend to be the prince and Edward must suffer in Tom's poor life until they are able to switch back and make things right.")
        ,new SummaryData(
            id++,
            "A young prince is having a hard time finding a suitable wife. One stormy night, a young woman arrives, looking for shelter in the prince's castle. A pea is placed under twenty mattresses as a test for her. If she is sensitive enough to feel the pea through all that bedding, she will earn the prince’s hand in marriage.")
        ,new SummaryData(
            id++,
            "During a celebration for the king and queen's baby daughter, one fairy is overlooked. The fairy gets upset and puts a magical curse on the young princess. When the princess later pricks her finger on a spinning wheel, she falls into a deep sleep that can only be reversed by a prince.")
        ,new SummaryData(
            id++,
            "Aladdin, a poor young man, is persuaded by a sorcerer to retrieve a magic lamp from a dangerous cave. The lamp contains a powerful genie who grants wishes to whoever holds it. The lamp changes hands between Aladdin and the sorcerer as they try to win power and riches with it.")
        ,new SummaryData(
            id++,
            "Dr. John Doolittle loves animals, and his parrot teaches him how to speak with all of them. Dr. Doolittle and his favorite animals are shipwrecked on a journey to Africa, where he meets the native people, new animals, and pirates before he can return home.")
        ,new SummaryData(
            id++,
            "A family is shipwrecked and uses the ship's supplies to survive and build a large tree house. The family explores the island and after many years discovers another family hiding there.")
        ,new SummaryData(
            id++,
            "Mole and Rat visit their friend Toad, whose pursuit of the latest fads often gets him into trouble. Later, they team up with Badger to protect their grand Toad Hall from Wild Wood invaders.")
        ,new SummaryData(
            id++,
            "A young duckling is teased about his looks. He longs to fly with the swans but is too young, so he leaves home. After a miserable winter away, the duckling is surprised to find he has grown to be a beautiful swan, and he finds happiness flying away with his new family.")
        ,new SummaryData(
            id++,
            "A carpenter named Geppetto carves a piece of talking wood into a marionette named Pinocchio, whose nose grows when he tells lies. A magical fairy tells Pinocchio that if he can be good, he will be turned into a real boy.")
        ,new SummaryData(
            id++,
            "A young man named Ishmael tells of his voyage with Captain Ahab, hunting a huge sperm whale named Moby Dick. At sea, they meet others who've faced the whale, and Captain Ahab battles the beast.")
        ,new SummaryData(
            id++,
            "An old sailor leaves Jim Hawkins a map leading to an island full of treasure. Jim joins with a man marooned on the island to find the treasure before the pirate Long John Silver can.")
        ,new SummaryData(
            id++,
            "Captain Nemo and the crew of a submarine named the Nautilus embark on a grand adventure across the oceans and battle with foes from Nemo’s native country.")
        ,new SummaryData(
            id++,
            "Anne Shirley is an 11-year-old orphan with a big imagination. Adopted to help on a farm in Green Gables, a small town on Prince Edward Island, Anne quickly adapts to her new life and challenges.")
        ,new SummaryData(
            id++,
            "This book is a collection of a dozen mysteries with London's master detective, Sherlock Holmes. Sherlock uses his brilliant powers of deduction to solve cases with his partner and confidante, Dr. John Watson.")
        ,new SummaryData(
            id++,
            "Robin Hood is a heroic outlaw who steals from the rich and gives to the poor. Robin and his band of Merry Men do their best to avoid the Sheriff of Nottingham while encountering Friar Tuck, Allan-a-Dale, and King Richard the Lionheart.")
        ,new SummaryData(
            id++,
            "Inspired by the days of chivalry, honor, and nobility, Don Quixote embarks on a journey fueled by his delusions of love and heroism.")
        ,new SummaryData(
            id++,
            "It was the best of times, it was the worst of times. Madame and Monsieur Defarge are leaders during the days of the French Revolution. At the same time, the lives of English lawyer Sydney Carlton and his look-alike, French aristocrat Charles Darnay, intertwine with a shared love of Miss Lucie Manette.")
        ,new SummaryData(
            id++,
            "Cyrano is a soldier, poet, and musician in love with the smart and beautiful Roxane. Thinking Roxane could never love him because of his large nose, Cyrano agrees to let the handsome Christian speak to Roxane with his words, creating a tangled love triangle.")
        ,new SummaryData(
            id++,
            "David Copperfield goes to live with his great aunt Betsey after his mother's death. In the passing years, David helps his in-debt landlord Mr. Micawber, meets the devious Uriah Heep, and finds love.")
        ,new SummaryData(
            id++,
            "Jonathan Harker meets Count Dracula, a vampire. When Jonathan's friend Lucy falls victim to Dracula, they call in Van Helsing, who plots to stop Dracula from preying on Jonathan and his fiancé Mina.")
        ,new SummaryData(
            id++,
            "Emma Woodhouse is a beautiful, witty, privileged young woman who loves to play matchmaker. She uses her new friend Harriett as her new project. Will she find true love?")
        ,new SummaryData(
            id++,
            "Scientist Victor Frankenstein finds a way to bring dead human tissue back to life, and he uses it to create an eight-foot living monster. When Victor rejects his creation because of its hideous looks, the monster terrorizes his friends and family.")
        ,new SummaryData(
            id++,
            "The young orphan Pip is recruited by the wealthy old maid Miss Havisham to be a playmate for her adopted daughter Estella. Pip falls in love with Estella, but his life is changed when he receives a great amount of money from an anonymous person and moves to London. ")
        ,new SummaryData(
            id++,
            "Prince Hamlet is visited by the ghost of his father, King Hamlet. The ghost claims that he was murdered by his brother, the new King Claudius. Prince Hamlet is consumed by madness as he tries to prove if the ghost is telling the truth or a lie.")
        ,new SummaryData(
            id++,
            "Professor Lidenbrock finds an encrypted code that tells of a secret passage to the center of the Earth in a volcano in Iceland. Lidenbrock explores the depths with his nephew, Axel, where they are threatened by dinosaurs and other prehistoric creatures!")
        ,new SummaryData(
            id++,
            "The four March sisters, Jo, Meg, Beth, and Amy, grow from children to women in this story set in the 1800s. This romantic drama celebrates women's strength and virtue during a time when professional options were limited for females.")
        ,new SummaryData(
            id++,
            "Three witches tell Macbeth that someday he will be the King of Scotland. This prophecy triggers him to kill the current king and assume the throne. King Macbeth's guilt drives him to cover his tracks, and he and Lady Macbeth descend into tragedy.")
        ,new SummaryData(
            id++,
            "Elizabeth Bennett and her four sisters live in a world where women marry for money, but Elizabeth yearns to marry for love. She dislikes Mr. Darcy, but they can’t seem to avoid each other. Perhaps she protests too much?")
        ,new SummaryData(
            id++,
            "Star-crossed lovers Romeo and Juliet come from families that are at odds, but will tragedy bring them all together?")
        ,new SummaryData(
            id++,
            "Sisters Marianne and Elinor Dashwood both live in a world of status and money, but they have different methods of navigating love.")
        ,new SummaryData(
            id++,
            "Young Tom Sawyer is as good at getting out of trouble as he is getting in to it! Whether he’s earning the affection of Becky Thatcher or running away with pals Huck Finn and Joe Thatcher, it is always fun following Tom's exploits.")
        ,new SummaryData(
            id++,
            "Hunchbacked Quasimodo is in love with the beautiful Esmeralda, yet she loves another. When her life is threatened, Quasimodo comes to the rescue—but is that enough to win her heart?")
        ,new SummaryData(
            id++,
            "It is ten years after the end of the Trojan War, and Greek hero Odysseus has still not returned from battle. He is believed to be dead, but he is very much alive, held captive by Calypso. The goddess Athena helps him to escape, but the journey home is filled with adventures, obstacles, and magic. Will he make it back to his family before his wife marries again?  ")
        ,new SummaryData(
            id++,
            "A stranger arrives in a tiny English village with bandages on his face, completely covered in thick clothing. He is Griffin, and he is hiding a spectacular secret: he is invisible! This invisibility is a result of his scientific experiments, and he is desperate to produce an antidote.")
        ,new SummaryData(
            id++,
            "Ichabod Crane and Bones Van Brunt are rivals for the affections of wealthy Katrina Van Tassel in the town of Sleepy Hollow. When Ichabod’s plan to propose to Katrina is thwarted at the harvest party, he rides off into the spooky evening where he encounters the Headless Horseman of local legend. Will he survive to tell the tale?")
        ,new SummaryData(
            id++,
            "This book is a collection of eight tales featuring King Arthur, Merlin the Magician, Guinevere, and the Knights of the Round Table. It begins with Arthur’s ascension to the throne by pulling the sword Excalibur from a stone, and it continues with their grand adventures to secure his kingdom and fight treason within.")
        ,new SummaryData(
            id++,
            "Daring sailor Robinson Crusoe is shipwrecked during his latest adventure on the high seas. He endures a lonely life on an island until a tribe of cannibals arrive, threatening his very existence. Will he be able to outwit them and get back home?")
        ,new SummaryData(
            id++,
            "A reporter joins an eccentric scientist on a journey to prove the existence of a \"lost world\", where dinosaurs still roam the earth. They find the strange land but must escape attacks and kidnappings. After returning to civilization, they face the skepticism of the world.")
        ,new SummaryData(
            id++,
            "Young d'Artagnan heads to Paris to join his three friends and live \"all for one, one for all\". The foursome find themselves in many dangerous situations and pursue the villain Milady as d'Artagnan tries to earn his place as a Musketeer. ")
        ,new SummaryData(
            id++,
            "A London lawyer investigates strange events between his old friend Dr. Jekyll and the sinister Mr. Hyde. Dr. Jekyll's ability to control Mr. Hyde deteriorates with deadly results.")
        ,new SummaryData(
            id++,
            "An English scientist regales his dinner guests with tales of time travel and the \"fourth dimension\". This quickly evolves to an action-filled trip through the past and back to the present, where sinister forces are determined to prevent the time traveler from accessing his incredible machine.")
        ,new SummaryData(
            id++,
            "An adventure-filled tale of a wolfdog, White Fang, and his evolution from wild animal to domesticated dog. The thrilling story is told from the dog's point of view, during the Canadian gold rush of the 1890s.")
    };
    //---------------- all summary texts for the application -------------------//

}
